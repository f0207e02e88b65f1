/*
 * Implements the retracement interface with plain fields: two fresh Point objects, the caller's
 * level array and a ShowPrices flag. Nothing in it raises LevelsUpdated.
 */
using System;
using Common.Domain.Drawings.FibonacciRetracement.Levels;

namespace Common.Domain.Drawings.FibonacciRetracement
{
	public sealed class MainThreadFibonacciRetracementPrototype : MainThreadDrawingPrototypeBase, IMainThreadFibonacciRetracement
	{
		public override DrawingType DrawingType => DrawingType.FibonacciRetracement;

		public bool ShowPrices { get; set; }

		public IFibonacciLevel[] Levels { get; }

		public IPoint StartPoint { get; }
		public IPoint EndPoint { get; }

		public event Action<IMainThreadFibonacciRetracement> LevelsUpdated;

		public MainThreadFibonacciRetracementPrototype(string symbolName, string instanceId, IFibonacciLevel[] levels)
			: base(symbolName, instanceId)
		{
			StartPoint = new Point();
			EndPoint = new Point();

			Levels = levels;
		}

		/// <summary>
		/// Rotation does nothing, so both points stay as created.
		/// </summary>
		public void Rotate(RotationDirection rotationDirection)
		{
		}
	}
}
