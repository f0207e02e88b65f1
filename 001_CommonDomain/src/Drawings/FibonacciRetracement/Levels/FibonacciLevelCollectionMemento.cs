/*
 * Builds the default level list for a new retracement. Each entry in the static table becomes a
 * level memento carrying its percentage and displayed flag.
 */
using System.Linq;
using Common.Domain.ChartObjects;
using Common.Domain.Persistence;

namespace Common.Domain.Drawings.FibonacciRetracement.Levels
{
	public class FibonacciLevelCollectionMemento : IRootMemento
	{
		public FibonacciLevelMemento[] Levels { get; set; }

		public FibonacciLevelCollectionMemento()
		{
			// Each created memento gets a fresh InstanceId from its own initializer, so two new
			// collections share no level ids.
			Levels = _defaultLevels
				.Select(level => new FibonacciLevelMemento
				{
					Percentage = level.Value,
					IsDisplayed = level.IsEnabled
				})
				.ToArray();
		}

		/// <summary>
		/// Eighteen levels in ascending order, of which five (0, 0.382, 0.5, 0.618, 1) start
		/// displayed.
		/// </summary>
		private static readonly DefaultFibonacciLevel[] _defaultLevels =
		{
			new(0, true),
			new(0.114, false),
			new(0.236, false),
			new(0.382, true),
			new(0.5, true),
			new(0.618, true),
			new(0.707, false),
			new(0.764, false),
			new(0.886, false),
			new(1, true),
			new(1.128, false),
			new(1.236, false),
			new(1.27, false),
			new(1.382, false),
			new(1.5, false),
			new(1.618, false),
			new(1.764, false),
			new(2.618, false)
		};
	}
}
