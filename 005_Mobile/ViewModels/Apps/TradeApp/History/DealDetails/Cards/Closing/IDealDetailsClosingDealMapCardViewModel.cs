/*
 * Everything the closing deal's share card binds to, with numbers already formatted as text.
 */
using System.ComponentModel;
using Common.Domain.Traders;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
    /// <summary>
    /// The closing deal as a shareable card: results, fees, size, duration and a chart of the fills.
    /// </summary>
    public interface IDealDetailsClosingDealMapCardViewModel : INotifyPropertyChanged
    {
        string SymbolName { get; }

        string SymbolDescription { get; }

        TradeSide TradeSide { get; }

        string TradingDirection { get; }

        string NetPnl { get; }

        string NetPnlCurrency { get; }

        /// <summary>
        /// True for zero as well as for a gain.
        /// </summary>
        bool IsNetPnlPositive { get; }

        /// <summary>
        /// Pips moved in the deal's favour, signed, with one decimal.
        /// </summary>
        string Pips { get; }

        bool IsPipsPositive { get; }

        string Duration { get; }

        string Fees { get; }

        string FeesCurrency { get; }

        string Volume { get; }

        string VolumeDisplayName { get; }

        string VolumeUnit { get; }

        /// <summary>
        /// The link offered when the card is shared.
        /// </summary>
        string DeeplinkToShare { get; }

        IBrokerTitleViewModel BrokerTitleViewModel { get; }

        IClosingDealChartViewModel ChartViewModel { get; }
    }
}
