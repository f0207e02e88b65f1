/*
 * Registers a level memento's three fields under keys matching the property names, so each level's
 * displayed flag, percentage and identifier persist.
 */
using Core.Mapper.Configuration;

namespace Common.Domain.Drawings.FibonacciRetracement.Levels
{
	public class FibonacciLevelMementoMap : ClassMap<FibonacciLevelMemento>
	{
		public FibonacciLevelMementoMap()
		{
			Map("IsDisplayed",
				m => m.IsDisplayed,
				(m, value) => m.IsDisplayed = value);

			Map("Percentage",
				m => m.Percentage,
				(m, value) => m.Percentage = value);

			Map("InstanceId",
				m => m.InstanceId,
				(m, value) => m.InstanceId = value);
		}
	}
}
