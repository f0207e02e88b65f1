using System.ComponentModel;
using Common.Domain.Traders;
using Mobile.ViewModels.Controls.SizeControl;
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

        IMobileCommand SellSingleTapCommand { get; }

        IMobileCommand SellDoubleTapCommand { get; }

        IMobileCommand BuySingleTapCommand { get; }

        IMobileCommand BuyDoubleTapCommand { get; }
    }
}
