/*
 * The read-only, change-notifying surface of a copying's general card: login, leverage, all-time
 * return, formatted equity and stop loss, deposit currency and status.
 */
using System.ComponentModel;
using Common.Domain.Copy.Followers;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details.Tabs.Performance.GeneralCard
{
    /// <summary>
    /// The copying's account, equity, stop loss and status.
    /// </summary>
    public interface IFollowerGeneralCardViewModel : INotifyPropertyChanged
    {
        long TraderLogin { get; }

        int Leverage { get; }

        decimal? AllTimeRoi { get; }

        string Equity { get; }

        /// <summary>
        /// In FollowerGeneralCardViewModel this is null when no positive threshold is set.
        /// </summary>
        string EquityStopLoss { get; }

        string FollowerDepositCurrency { get; }

        FollowerStatus FollowerStatus { get; }

        string FollowerStatusDescription { get; }

        bool IsCollateralOver { get; }
    }
}
