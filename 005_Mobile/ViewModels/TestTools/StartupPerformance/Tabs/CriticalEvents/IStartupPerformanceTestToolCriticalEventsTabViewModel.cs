/*
 * Contract of the critical events tab: its measure rows, exposed as ContainerMeasures.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.CriticalEvents
{
    public interface IStartupPerformanceTestToolCriticalEventsTabViewModel : ITabViewModel
    {
        IReadOnlyList<IPerformanceMeasureViewModel> ContainerMeasures { get; }
    }
}
