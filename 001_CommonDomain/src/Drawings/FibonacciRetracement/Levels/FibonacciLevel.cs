/*
 * Wraps a level memento so that edits to its displayed flag or percentage write straight into the
 * memento and notify listeners.
 */
using System;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Drawings.FibonacciRetracement.Levels
{
	public class FibonacciLevel : IFibonacciLevel
	{
		public event Action<IFibonacciLevel> LevelUpdated;
		public event Action Updated;

		private readonly FibonacciLevelMemento _memento;

		public FibonacciLevel(FibonacciLevelMemento memento)
		{
			_memento = memento;
		}

		public bool IsDisplayed
		{
			get => _memento.IsDisplayed;
			set
			{
				// An unchanged value returns early, so no event fires. On a change, LevelUpdated
				// fires with this level before the parameterless Updated event.
				if (_memento.IsDisplayed == value)
				{
					return;
				}

				_memento.IsDisplayed = value;
				LevelUpdated.Raise(this);
				Updated.Raise();
			}
		}

		public double Percentage
		{
			get => _memento.Percentage;
			set
			{
				if (_memento.Percentage == value)
				{
					return;
				}

				_memento.Percentage = value;
				LevelUpdated.Raise(this);
				Updated.Raise();
			}
		}

		public Guid InstanceId => _memento.InstanceId;
	}
}
