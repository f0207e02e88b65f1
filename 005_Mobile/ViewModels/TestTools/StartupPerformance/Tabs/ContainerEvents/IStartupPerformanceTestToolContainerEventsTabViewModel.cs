/*
 * Contract of the container events tab: its measure rows, exposed as ContainerMeasures.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.ContainerEvents
{
    public interface IStartupPerformanceTestToolContainerEventsTabViewModel : ITabViewModel
    {
        IReadOnlyList<IPerformanceMeasureViewModel> ContainerMeasures { get; }
    }
}
