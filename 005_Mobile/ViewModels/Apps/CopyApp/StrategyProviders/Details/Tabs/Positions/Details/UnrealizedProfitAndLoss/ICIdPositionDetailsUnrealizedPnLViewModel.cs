using System.ComponentModel;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details.UnrealizedProfitAndLoss
{
    /// <summary>
    /// The unrealized profit of a strategy's position and its costs.
    /// </summary>
    public interface ICIdPositionDetailsUnrealizedPnLViewModel : INotifyPropertyChanged
    {
        string UnrealizedSwapsTitle { get; }

        string Swap { get; }

        string BrokerCommission { get; }

        string FollowerCommission { get; }

        string PartnerCommission { get; }

        string GrossProfit { get; }

        string NetProfit { get; }
    }
}
