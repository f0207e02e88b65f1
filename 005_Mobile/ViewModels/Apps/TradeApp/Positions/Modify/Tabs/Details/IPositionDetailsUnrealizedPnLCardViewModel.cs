using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details
{
    /// <summary>
    /// What the open position would realize now: gross, swaps, commissions and fees, net.
    /// </summary>
    public interface IPositionDetailsUnrealizedPnLCardViewModel : INotifyPropertyChanged
    {
        string UnrealizedSwapsTitle { get; }

        string Swap { get; }

        string BrokerCommission { get; }

        string FollowerCommission { get; }

        string PartnerCommission { get; }

        string PnlConversionFee { get; }

        string GrossProfitTitle { get; }

        string GrossProfit { get; }

        string NetProfitTitle { get; }

        string NetProfit { get; }

        bool IsSwapVisible { get; }

        bool IsCommissionsVisible { get; }
    }
}
