/*
 * Exposes a retracement memento as a live drawing. Its points and levels wrap the memento's own
 * objects, so edits land in the memento. A change to any level raises LevelsUpdated and then the
 * base settings-changed notification, while toggling ShowPrices raises only the latter. Rotate
 * replaces both points with the result of the direction's Rotate before raising the points-updated
 * notification.
 */
using System;
using System.Linq;
using Common.Domain.Drawings.FibonacciRetracement.Levels;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Drawings.FibonacciRetracement
{
	public class MainThreadFibonacciRetracement : MainThreadDrawingBase<FibonacciRetracementMemento>, IMainThreadFibonacciRetracement
	{
		public IPoint StartPoint { get; private set; }
		public IPoint EndPoint { get; private set; }

		public IFibonacciLevel[] Levels { get; }

		public event Action<IMainThreadFibonacciRetracement> LevelsUpdated;

		public MainThreadFibonacciRetracement(FibonacciRetracementMemento memento, string originalDrawingId)
			: base(memento, originalDrawingId)
		{
			StartPoint = new PointWithMemento(memento.StartPoint);
			EndPoint = new PointWithMemento(memento.EndPoint);

			IFibonacciLevel[] levels = memento
				.Levels
				.Select(levelMemento => new FibonacciLevel(levelMemento))
				.ToArray();

			Levels = levels;

			// Only LevelUpdated is subscribed, so each level's parameterless Updated event is not
			// observed here.
			foreach (var level in Levels)
			{
				level.LevelUpdated += OnLevelUpdated;
			}
		}

		public bool ShowPrices
		{
			get => Memento.ShowPrices;
			set
			{
				// Setting the same value returns early, so no settings change is raised.
				if (Memento.ShowPrices == value)
				{
					return;
				}

				Memento.ShowPrices = value;
				RaiseSettingsChanged();
			}
		}

		public void Rotate(RotationDirection rotationDirection)
		{
			(StartPoint, EndPoint) = rotationDirection.Rotate(StartPoint, EndPoint);

			RaisePointsUpdatedFromMainThread();
		}

		public override DrawingType DrawingType => DrawingType.FibonacciRetracement;

		private void OnLevelUpdated(IFibonacciLevel obj)
		{
			LevelsUpdated.Raise(this);
			RaiseSettingsChanged();
		}
	}
}
