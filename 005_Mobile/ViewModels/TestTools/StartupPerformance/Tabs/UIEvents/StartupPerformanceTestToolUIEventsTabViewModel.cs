/*
 * UI tab. The base class hands it every start-up measure, and it keeps, in their recorded order,
 * those whose names contain any of the listed words.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;

namespace Mobile.ViewModels.TestTools.StartupPerformance.Tabs.UIEvents
{
    /// <summary>
    /// The measures of activities, fragments, views and layouts.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(StartupPerformanceTestToolUIEventsTabViewModel))]
    public sealed class StartupPerformanceTestToolUIEventsTabViewModel : StartupPerformanceMeasuresTabViewModelBase, IStartupPerformanceTestToolUIEventsTabViewModel
    {
        public StartupPerformanceTestToolUIEventsTabViewModel(PerformanceMeasureNavigator navigator)
            : base(navigator, "UI")
        {
        }

        protected override IEnumerable<PerformanceMeasure> Select(IEnumerable<PerformanceMeasure> measures)
        {
            // One word is enough and case is ignored. For example, "MainActivity.OnCreate" passes
            // on "Activity", and "LayoutInflater.Inflate" matches two words but is still listed
            // once.
            return measures.Where(m => NameHasAny(m, "Activity", "Fragment", "View", "Layout", "Inflate"));
        }
    }
}
