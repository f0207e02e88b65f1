/*
 * A navigable view model exposing drawings as an expandable collection, an optional index to
 * scroll to, and whether the collection is empty.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.Drawings
{
    public interface IDrawingCollectionViewModel : INavigatableViewModel
    {
        IExpandableCollectionAdapter DrawingCollection { get; }

        int? IndexToScroll { get; }

        bool IsEmpty { get; }
    }
}
