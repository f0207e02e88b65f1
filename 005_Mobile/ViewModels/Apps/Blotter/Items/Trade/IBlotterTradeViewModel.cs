using System.ComponentModel;
using Common.Domain.Traders;
using Mobile.Analytics;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    /// <summary>
    /// The trade a feed item offers: the side, its price and the buttons that send the order.
    /// </summary>
    public interface IBlotterTradeViewModel : INotifyPropertyChanged
    {
        TradeSide TradeSide { get; }

        ISizeViewModelWithDescription SizeViewModel { get; }

        IBlotterQuotesViewModel QuotesViewModel { get; }

        /// <summary>Whether a single or a double tap sends the order.</summary>
        TapTradeMode TapTradeMode { get; }

        IMobileCommand SellSingleTapCommand { get; }

        IMobileCommand SellDoubleTapCommand { get; }

        IMobileCommand BuySingleTapCommand { get; }

        IMobileCommand BuyDoubleTapCommand { get; }
    }
}
