/*
 * Binds the volume card, with sizes and volumes arriving as formatted text.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Volume
{
    /// <summary>
    /// The deal's requested, filled and opening sizes and its USD volumes.
    /// </summary>
    public interface IDealDetailsVolumeCardViewModel : INotifyPropertyChanged
    {
        string RequestedSizeTitle { get; }

        string RequestedSizeValue { get; }

        string FilledSizeTitle { get; }

        string FilledSizeValue { get; }

        string OpeningSizeTitle { get; }

        string OpeningSizeValue { get; }

        string FilledUsdVolume { get; }

        string ClosingUsdVolume { get; }

        /// <summary>
        /// The buy and sell volumes appear only when AreBuySellFieldsVisible is true.
        /// </summary>
        string ClientBuysVolume { get; }

        string ClientSellsVolume { get; }

        /// <summary>
        /// Gates the two USD volume rows.
        /// </summary>
        bool AreUsdVolumesVisible { get; }

        bool AreBuySellFieldsVisible { get; }
    }
}
