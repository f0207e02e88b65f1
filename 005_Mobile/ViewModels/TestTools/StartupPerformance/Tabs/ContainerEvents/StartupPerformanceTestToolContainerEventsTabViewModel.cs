/*
 * Container tab: passes the navigator and the title "Container" to the shared tab base and narrows
 * its measures in Select.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.ContainerEvents
{
    /// <summary>
    /// The measures of building containers and resolving from them.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(StartupPerformanceTestToolContainerEventsTabViewModel))]
    public sealed class StartupPerformanceTestToolContainerEventsTabViewModel : StartupPerformanceMeasuresTabViewModelBase, IStartupPerformanceTestToolContainerEventsTabViewModel
    {
        public StartupPerformanceTestToolContainerEventsTabViewModel(PerformanceMeasureNavigator navigator)
            : base(navigator, "Container")
        {
        }

        protected override IEnumerable<PerformanceMeasure> Select(IEnumerable<PerformanceMeasure> measures)
        {
            // Keeps only measures for which NameHasAny holds for these four words; adding a word
            // widens the tab.
            return measures.Where(m => NameHasAny(m, "Container", "Resolve", "Module", "Register"));
        }
    }
}
