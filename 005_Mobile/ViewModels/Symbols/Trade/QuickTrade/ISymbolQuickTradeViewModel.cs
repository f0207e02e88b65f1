using System.ComponentModel;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Symbols.Trade.QuickTrade
{
    /// <summary>
    /// Quick trade: one tap (or a double tap) trades the size set beside the buttons.
    /// </summary>
    public interface ISymbolQuickTradeViewModel : INotifyPropertyChanged
    {
        ISymbolQuotesViewModel QuotesViewModel { get; }

        ISizeViewModel SizeViewModel { get; }

        bool AllowEdit { get; }

        bool ShowMarketSentiments { get; }

        IMobileCommand SellCommand { get; }

        IMobileCommand SellDoubleTapCommand { get; }

        IMobileCommand BuyCommand { get; }

        IMobileCommand BuyDoubleTapCommand { get; }
    }
}
