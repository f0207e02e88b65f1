/*
 * Critical tab: passes the navigator and the title "Critical" to the shared tab base and keeps
 * measures in Select by their level.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.CriticalEvents
{
    /// <summary>
    /// The measures of the higher level.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(StartupPerformanceTestToolCriticalEventsTabViewModel))]
    public sealed class StartupPerformanceTestToolCriticalEventsTabViewModel : StartupPerformanceMeasuresTabViewModelBase, IStartupPerformanceTestToolCriticalEventsTabViewModel
    {
        public StartupPerformanceTestToolCriticalEventsTabViewModel(PerformanceMeasureNavigator navigator)
            : base(navigator, "Critical")
        {
        }

        protected override IEnumerable<PerformanceMeasure> Select(IEnumerable<PerformanceMeasure> measures)
        {
            // Any level other than Normal passes, so a level newly added to the enum shows here
            // too.
            return measures.Where(m => m.Level != PerformanceEventLevel.Normal);
        }
    }
}
