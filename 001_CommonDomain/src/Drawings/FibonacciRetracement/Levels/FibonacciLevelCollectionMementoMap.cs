/*
 * Registers the collection memento's level array as a collection under the key "Levels" for
 * persistence.
 */
using Core.Mapper.Configuration;

namespace Common.Domain.Drawings.FibonacciRetracement.Levels
{
	public class FibonacciLevelCollectionMementoMap : ClassMap<FibonacciLevelCollectionMemento>
	{
		public FibonacciLevelCollectionMementoMap()
		{
			MapAsCollection(
				"Levels",
				m => m.Levels,
				(m, value) => m.Levels = value
			);
		}
	}
}
