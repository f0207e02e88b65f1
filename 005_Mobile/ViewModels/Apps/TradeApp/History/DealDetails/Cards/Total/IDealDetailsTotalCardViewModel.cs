using System.ComponentModel;
using Common.Domain.Traders;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Total
{
    /// <summary>
    /// The deal at a glance: symbol, side, quantity and volume.
    /// </summary>
    public interface IDealDetailsTotalCardViewModel : INotifyPropertyChanged
    {
        string SymbolName { get; }

        string SymbolDescription { get; }

        TradeSide Direction { get; }

        string DirectionString { get; }

        string Quantity { get; }

        string Volume { get; }

        bool IsVolumeVisible { get; }
    }
}
