using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details
{
    /// <summary>
    /// The position's stop loss and take profit with their distances in pips.
    /// </summary>
    public interface IPositionDetailsProtectionsCardViewModel : INotifyPropertyChanged
    {
        string StopLoss { get; }

        string StopLossDistancePipsTitle { get; }

        string DistanceInPipsForStopLoss { get; }

        string TakeProfit { get; }

        string TakeProfitDistancePipsTitle { get; }

        string DistanceInPipsForTakeProfit { get; }
    }
}
