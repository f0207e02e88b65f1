using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details
{
    /// <summary>
    /// The position's id, symbol, quantity, side, entry price, leverage, status and times.
    /// </summary>
    public interface IPositionDetailsInfoCardViewModel : INotifyPropertyChanged
    {
        string PositionIdString { get; }

        string SymbolTitle { get; }

        string SymbolName { get; }

        string QuantityTitle { get; }

        string Quantity { get; }

        string OpenDateTime { get; }

        string EntryPrice { get; }

        string Status { get; }

        string Leverage { get; }

        string TradeSide { get; }

        string LastUpdateDateTime { get; }
    }
}
