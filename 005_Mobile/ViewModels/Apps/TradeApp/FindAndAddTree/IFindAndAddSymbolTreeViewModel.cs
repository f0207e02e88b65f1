using System.Collections.Generic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    /// <summary>
    /// Picks the symbols of the current watchlist: a tree of groups, or a flat list while filtering.
    /// </summary>
    public interface IFindAndAddSymbolTreeViewModel : INavigatableViewModel
    {
        IExpandableCollectionAdapter GroupedSymbols { get; }

        /// <summary>True while there is no filter text, so the tree is shown instead of the list.</summary>
        bool AreGroupedSymbolsVisible { get; }

        IReadOnlyList<ILightSymbolViewModel> Symbols { get; }

        string FilterText { get; set; }

        string FindSymbolHint { get; }

        IMobileCommand ClearFilterCommand { get; }

        /// <summary>Saves the picked symbols into the watchlist and closes the picker.</summary>
        IMobileCommand ApplyCommand { get; }

        bool IsLoading { get; }
    }
}
