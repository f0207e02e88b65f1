/*
 * Blotter row for a follower who stopped copying; it adds nothing to the base class, which
 * receives every follower field from the item.
 */
using Common.Domain.Blotter.Events;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    public sealed class CopyFollowerStoppedCopyingItemViewModel : CopyFollowerItemViewModelBase, ICopyFollowerStoppedCopyingItemViewModel
    {
        public CopyFollowerStoppedCopyingItemViewModel(ICopyFollowerStoppedCopyingBlotterItem item)
            : base(item, item.TraderAccount, item.StrategyProviderName, item.Rois, item.FollowerNickname, item.TotalLiveInvestedFunds, item.AllTimeTwroiRate, item.FollowerEnvironmentType)
        {
        }
    }
}
