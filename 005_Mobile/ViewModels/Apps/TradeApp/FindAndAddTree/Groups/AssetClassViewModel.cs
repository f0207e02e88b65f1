/*
 * A group of the symbol tree named after a quote asset; all its behaviour comes from the
 * expandable group base.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Apps.TradeApp.Watchlist.AddSymbols;

namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree.Groups
{
    public sealed class AssetClassViewModel : ExpandableSymbolsGroupViewModelBase, IAssetClassViewModel
    {
        public AssetClassViewModel(string name, IReadOnlyList<ILightSymbolViewModel> symbols)
            : base(name, symbols)
        {
        }
    }
}
