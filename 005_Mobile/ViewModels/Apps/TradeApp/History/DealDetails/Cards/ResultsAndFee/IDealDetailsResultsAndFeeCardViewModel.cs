/*
 * Binds the results-and-fees card, with amounts arriving as formatted text.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.ResultsAndFee
{
    /// <summary>
    /// What the deal realized: gross, swaps, commissions, conversion fee, net.
    /// </summary>
    public interface IDealDetailsResultsAndFeeCardViewModel : INotifyPropertyChanged
    {
        string RealizedSwapsTitle { get; }

        string RealizedSwaps { get; }

        string RealizedBrokerCommission { get; }

        string RealizedPartnerCommission { get; }

        string RealizedCopyTradingCommission { get; }

        string RealizedCurrencyConversionFee { get; }

        /// <summary>
        /// The figure before swaps and fees; DealCardsViewModel reports the same value as the net
        /// figure.
        /// </summary>
        string GrossRealizedPnL { get; }

        string NetRealizedPnL { get; }

        /// <summary>
        /// When false, the card hides the swap row; the next flag hides the commission and fee
        /// rows.
        /// </summary>
        bool AreSwapsVisible { get; }

        bool AreCommissionsAndFeesVisible { get; }
    }
}
