using System;
using System.ComponentModel;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Symbols.Info;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// A pending order row: symbol, size, kind, distance to the market; tap to modify, the cross
    /// to cancel.
    /// </summary>
    public interface IOrderViewModel : INotifyPropertyChanged
    {
        string SymbolName { get; }

        IValueViewModel<string> FormattedSize { get; }

        TradeSideAndOrderType TradeSideAndOrderType { get; }

        /// <summary>Pips from the market price to the order's price; null without a price.</summary>
        decimal? Distance { get; }

        IValueViewModel<ISymbolStatusViewModel> SymbolStatus { get; }

        IValueViewModel<DateTime?> OpenTime { get; }

        IMobileCommand CancelOrderSingleTapCommand { get; }

        IMobileCommand CancelOrderDoubleTapCommand { get; }

        IMobileCommand ModifyPendingOrderCommand { get; }
    }
}
