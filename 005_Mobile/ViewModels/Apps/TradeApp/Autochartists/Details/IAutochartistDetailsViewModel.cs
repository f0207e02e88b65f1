using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Base;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists.Details
{
    public interface IAutochartistDetailsViewModel : INavigatableViewModel
    {
        /// <summary>Null while the pattern loads.</summary>
        IAutochartistViewModel AutochartistViewModel { get; }

        string SymbolName { get; }

        IBlotterTradeViewModel TradeViewModel { get; }

        bool ShowCopyright { get; }

        IMobileCommand ShowCopyrightCommand { get; }
    }
}
