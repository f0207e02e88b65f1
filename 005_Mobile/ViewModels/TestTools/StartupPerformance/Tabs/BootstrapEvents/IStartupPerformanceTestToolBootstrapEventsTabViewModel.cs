/*
 * Contract of the bootstrap events tab: its measure rows, exposed as ContainerMeasures.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.BootstrapEvents
{
    public interface IStartupPerformanceTestToolBootstrapEventsTabViewModel : ITabViewModel
    {
        IReadOnlyList<IPerformanceMeasureViewModel> ContainerMeasures { get; }
    }
}
