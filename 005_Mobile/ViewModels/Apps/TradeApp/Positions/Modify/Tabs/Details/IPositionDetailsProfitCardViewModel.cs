using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details
{
    /// <summary>
    /// What the position has realized so far (partial closes): gross, swaps, commissions, net.
    /// </summary>
    public interface IPositionDetailsProfitCardViewModel : INotifyPropertyChanged
    {
        string RealizedSwapsTitle { get; }

        string Swap { get; }

        string BrokerCommission { get; }

        string FollowerCommission { get; }

        string PartnerCommission { get; }

        string GrossProfitTitle { get; }

        string GrossProfit { get; }

        string NetProfitTitle { get; }

        string NetProfit { get; }

        bool IsSwapVisible { get; }

        bool IsCommissionsVisible { get; }
    }
}
