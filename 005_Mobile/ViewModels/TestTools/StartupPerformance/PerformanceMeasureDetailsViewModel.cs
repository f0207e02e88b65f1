/*
 * Details page for one measure. The inner rows are made once through the navigator, so each can
 * open its own details and the user can drill down the tree; the times and the backtrace are
 * computed by PerformanceMeasures on every read.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.TestTools.StartupPerformance
{
    /// <summary>
    /// One start-up measure: its own time, the time of its inner measures and the measures it runs within.
    /// </summary>
    public sealed class PerformanceMeasureDetailsViewModel : ViewModelBase, IPerformanceMeasureDetailsViewModel
    {
        private readonly PerformanceMeasureViewModel _measure;

        public PerformanceMeasureDetailsViewModel(PerformanceMeasureViewModel measure, PerformanceMeasureNavigator navigator)
        {
            _measure = measure;
            // Materialized here, so inner measures added after the page opens do not appear;
            // HasInnerMeasures counts this list.
            InnerMeasureViewModels = measure.Measure.Children.Select(navigator.CreateRow).ToList();
        }

        public string AnalyticScreenId => "PerformanceMeasureDetails";

        public IPerformanceMeasureViewModel MeasureViewModel => _measure;

        public string OwnTimeFormatted => PerformanceMeasures.Format(PerformanceMeasures.OwnTime(_measure.Measure));

        public string InnerMeasuresTimeFormatted => PerformanceMeasures.Format(PerformanceMeasures.InnerTime(_measure.Measure));

        public bool HasInnerMeasures => InnerMeasureViewModels.Count > 0;

        public string Backtrace => PerformanceMeasures.Backtrace(_measure.Measure);

        public IReadOnlyList<IPerformanceMeasureViewModel> InnerMeasureViewModels { get; }
    }
}
