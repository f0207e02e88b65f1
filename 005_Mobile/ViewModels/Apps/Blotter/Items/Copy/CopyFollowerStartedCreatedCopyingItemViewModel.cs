/*
 * One view model serves two follower events, a copying started and a copying created. Each event
 * has its own constructor for its own item interface. Both map the same fields into the base class
 * and build the same investment amount text.
 */
using Common.Domain.Blotter.Events;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// A follower created a copying of the user's strategy or started it again.
    /// </summary>
    public sealed class CopyFollowerStartedCreatedCopyingItemViewModel : CopyFollowerItemViewModelBase, ICopyFollowerStartedCreatedCopyingItemViewModel
    {
        public CopyFollowerStartedCreatedCopyingItemViewModel(ICopyFollowerStartedCopyingBlotterItem item)
            : base(item, item.TraderAccount, item.StrategyProviderName, item.Rois, item.FollowerNickname, item.TotalLiveInvestedFunds, item.AllTimeTwroiRate, item.FollowerEnvironmentType)
        {
            InvestmentAmount = FormatAmount(item.InvestmentAmount, item.DepositCurrencyDigits, item.InvestmentCurrency);
        }

        /// <summary>
        /// Same mapping as the constructor above, for the created event. The two item interfaces
        /// are distinct types, so the compiler picks the constructor from the item's static type.
        /// </summary>
        public CopyFollowerStartedCreatedCopyingItemViewModel(ICopyFollowerCreatedCopyingBlotterItem item)
            : base(item, item.TraderAccount, item.StrategyProviderName, item.Rois, item.FollowerNickname, item.TotalLiveInvestedFunds, item.AllTimeTwroiRate, item.FollowerEnvironmentType)
        {
            InvestmentAmount = FormatAmount(item.InvestmentAmount, item.DepositCurrencyDigits, item.InvestmentCurrency);
        }

        /// <summary>
        /// Fixed at construction and shared by both events.
        /// </summary>
        public string InvestmentAmount { get; }
    }
}
