/*
 * Maps the IsShown flag of ChartTutorialMemento under the key IsShown.
 */
using Core.Mapper.Configuration;

namespace Common.Domain.Persistence
{
    public class ChartTutorialMementoMap : ClassMap<ChartTutorialMemento>
    {
        public ChartTutorialMementoMap()
        {
            Map("IsShown", m => m.IsShown, (m, value) => m.IsShown = value);
        }
    }
}
