/*
 * Bootstrap tab: passes the navigator and the title "Bootstrap" to the shared tab base and narrows
 * its measures in Select.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.BootstrapEvents
{
    /// <summary>
    /// The measures of bootstrappers, initializers and the MvvmCross setup.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(StartupPerformanceTestToolBootstrapEventsTabViewModel))]
    public sealed class StartupPerformanceTestToolBootstrapEventsTabViewModel : StartupPerformanceMeasuresTabViewModelBase, IStartupPerformanceTestToolBootstrapEventsTabViewModel
    {
        public StartupPerformanceTestToolBootstrapEventsTabViewModel(PerformanceMeasureNavigator navigator)
            : base(navigator, "Bootstrap")
        {
        }

        protected override IEnumerable<PerformanceMeasure> Select(IEnumerable<PerformanceMeasure> measures)
        {
            // Keeps only measures for which NameHasAny holds for these three words; the filter is
            // lazy, so it runs when the result is enumerated.
            return measures.Where(m => NameHasAny(m, "Bootstrap", "Initializ", "Setup"));
        }
    }
}
