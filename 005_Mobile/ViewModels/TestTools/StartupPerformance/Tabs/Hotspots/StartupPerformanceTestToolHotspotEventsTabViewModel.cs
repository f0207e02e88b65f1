/*
 * Hotspots tab. The base class feeds every start-up measure through Select, which keeps the twenty
 * with the most own time, largest first, and the base class then turns each one into a row.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.Hotspots
{
    /// <summary>
    /// The twenty measures that took the most time of their own.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(StartupPerformanceTestToolHotspotEventsTabViewModel))]
    public sealed class StartupPerformanceTestToolHotspotEventsTabViewModel : StartupPerformanceMeasuresTabViewModelBase, IStartupPerformanceTestToolHotspotEventsTabViewModel
    {
        public StartupPerformanceTestToolHotspotEventsTabViewModel(PerformanceMeasureNavigator navigator)
            : base(navigator, "Hotspots")
        {
        }

        protected override IEnumerable<PerformanceMeasure> Select(IEnumerable<PerformanceMeasure> measures)
        {
            // Ties keep their input order because OrderByDescending is stable. With fewer than
            // twenty measures, all of them are listed.
            return measures.OrderByDescending(PerformanceMeasures.OwnTime).Take(20);
        }
    }
}
