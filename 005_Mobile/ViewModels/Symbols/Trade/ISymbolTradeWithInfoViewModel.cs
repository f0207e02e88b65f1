using System.ComponentModel;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Symbols.Trade
{
    /// <summary>
    /// A symbol's trade panel: market buttons under the header, or one of the pending order kinds;
    /// a long tap on a kind opens the full new order screen on it.
    /// </summary>
    public interface ISymbolTradeWithInfoViewModel : INotifyPropertyChanged
    {
        ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }

        ISymbolTradeViewModel TradeViewModel { get; }

        ISymbolPendingOrderViewModel PendingOrderViewModel { get; }

        bool ShowMarketOrder { get; }

        bool ShowAdvanced { get; }

        bool LimitOrderSelected { get; }

        bool StopOrderSelected { get; }

        bool StopLimitOrderSelected { get; }

        IMobileCommand NavigateToNewOrderScreenCommand { get; }

        IMobileCommand MarketOrderCommand { get; }

        IMobileCommand MarketOrderLongTapCommand { get; }

        IMobileCommand LimitOrderCommand { get; }

        IMobileCommand LimitOrderLongTapCommand { get; }

        IMobileCommand StopOrderCommand { get; }

        IMobileCommand StopOrderLongTapCommand { get; }

        IMobileCommand StopLimitOrderCommand { get; }

        IMobileCommand StopLimitOrderLongTapCommand { get; }
    }
}
