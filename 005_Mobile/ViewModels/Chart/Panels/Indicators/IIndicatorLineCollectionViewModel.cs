/*
 * The indicator lines on one panel, in an observable collection that views can watch.
 */
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    public interface IIndicatorLineCollectionViewModel
    {
        ObservableCollectionWithAsserts<IIndicatorLineViewModel> IndicatorLines { get; }
    }
}
