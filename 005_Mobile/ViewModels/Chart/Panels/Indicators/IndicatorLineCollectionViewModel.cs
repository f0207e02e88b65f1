/*
 * Holds one panel's indicator lines; the collection is created with the object and never replaced,
 * so bindings to it stay valid.
 */
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    /// <summary>The indicator lines drawn on a panel.</summary>
    public sealed class IndicatorLineCollectionViewModel : IIndicatorLineCollectionViewModel
    {
        public ObservableCollectionWithAsserts<IIndicatorLineViewModel> IndicatorLines { get; } = new ObservableCollectionWithAsserts<IIndicatorLineViewModel>();
    }
}
