/*
 * Tab contract for the UI list: rows for measures of screens, views and layouts.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.UIEvents
{
    public interface IStartupPerformanceTestToolUIEventsTabViewModel : ITabViewModel
    {
        IReadOnlyList<IPerformanceMeasureViewModel> ContainerMeasures { get; }
    }
}
