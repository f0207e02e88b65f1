/*
 * Tab contract for the hotspots list: rows built from the measures with the largest own time.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots
{
    public interface IStartupPerformanceTestToolHotspotEventsTabViewModel : ITabViewModel
    {
        IReadOnlyList<IPerformanceMeasureViewModel> ContainerMeasures { get; }
    }
}
