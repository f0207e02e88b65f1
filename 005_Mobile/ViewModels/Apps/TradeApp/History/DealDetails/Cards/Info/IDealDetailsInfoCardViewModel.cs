using System.ComponentModel;
using Mobile.ViewModels.Apps.TradeApp.History.Offsets;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Info
{
    /// <summary>
    /// The deal's id and status, its order and position, the deals it closed or was closed by,
    /// its label, comment and channel.
    /// </summary>
    public interface IDealDetailsInfoCardViewModel : INotifyPropertyChanged
    {
        string DealID { get; }

        string StatusString { get; }

        DealStatus StatusValue { get; }

        string RequestingOrder { get; }

        string ResultingPosition { get; }

        string PositionImpact { get; }

        DealOffsetsViewModel ClosingDealsViewModel { get; }

        DealOffsetsViewModel ClosedByDealsViewModel { get; }

        bool AreClosingDealsVisible { get; }

        string Label { get; }

        string Comment { get; }

        string Channel { get; }

        bool IsChannelVisible { get; }
    }
}
