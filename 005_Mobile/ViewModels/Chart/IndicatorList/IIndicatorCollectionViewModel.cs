/*
 * Contract for the indicator list screen: an expandable adapter of rows and whether the list is
 * empty.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    public interface IIndicatorCollectionViewModel : INavigatableViewModel
    {
        IExpandableCollectionAdapter Indicators { get; }

        bool IsEmpty { get; }
    }
}
