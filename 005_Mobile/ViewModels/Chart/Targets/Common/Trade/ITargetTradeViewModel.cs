using System.ComponentModel;
using Mobile.Analytics;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;
using Mobile.ViewModels.Symbols.Info;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade
{
    /// <summary>
    /// Trading a target's symbol from its chart sheet: size, protections and the buy or sell button (the one the target's
    /// direction asks for).
    /// </summary>
    public interface ITargetTradeViewModel : INotifyPropertyChanged
    {
        ISizeViewModelWithDescription SizeViewModel { get; }

        ITargetTradeProtectionsViewModel ProtectionsViewModel { get; }

        ISymbolQuotesViewModel QuotesViewModel { get; }

        /// <summary>
        /// True for a rising target (buy), false for a falling one (sell), null while unknown.
        /// </summary>
        bool? IsRising { get; }

        TapTradeMode TapTradeMode { get; }

        IMobileCommand SellSingleTapCommand { get; }

        IMobileCommand SellDoubleTapCommand { get; }

        IMobileCommand BuySingleTapCommand { get; }

        IMobileCommand BuyDoubleTapCommand { get; }
    }
}
