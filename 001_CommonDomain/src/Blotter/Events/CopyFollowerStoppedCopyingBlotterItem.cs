/*
 * Immutable blotter entry recording that a copy follower stopped copying a strategy. The item type
 * is fixed to CopyFollowerStoppedCopying, and it carries ROI history, names, the total live
 * invested funds, the strategy provider id, the follower environment and the trader account.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;

namespace Common.Domain.Blotter.Events
{
    public class CopyFollowerStoppedCopyingBlotterItem : BlotterItemBase,
        ICopyFollowerStoppedCopyingBlotterItem
    {
        /// <summary>
        /// Unlike the added-funds, created and started entries, this one takes no investment
        /// currency, deposit currency digits or per-event amount, so code reading those must not
        /// expect them here.
        /// </summary>
        public CopyFollowerStoppedCopyingBlotterItem(
            long dynamicAndNotUniqueId,
            System.DateTime utcItemTime,
            string analyticItemType,
            IReadOnlyList<Roi> rois,
            decimal allTimeTwroiRate,
            string strategyProviderName,
            string investorNickname,
            decimal totalLiveInvestedFunds,
            long strategyProviderId,
            EnvironmentType followerEnvironmentType,
            ICIdTraderAccount traderAccount)
            : base(
                dynamicAndNotUniqueId,
                BlotterItemType.CopyFollowerStoppedCopying,
                utcItemTime,
                analyticItemType)
        {
            // Rois keeps the passed list reference.
            Rois = rois;
            AllTimeTwroiRate = allTimeTwroiRate;
            StrategyProviderName = strategyProviderName;
            // investorNickname is exposed as FollowerNickname.
            FollowerNickname = investorNickname;
            TotalLiveInvestedFunds = totalLiveInvestedFunds;
            StrategyProviderId = strategyProviderId;
            FollowerEnvironmentType = followerEnvironmentType;
            TraderAccount = traderAccount;
        }

        public ICIdTraderAccount TraderAccount { get; }
        public string StrategyProviderName { get; }
        public IReadOnlyList<Roi> Rois { get; }
        public decimal AllTimeTwroiRate { get; }
        public string FollowerNickname { get; }
        public decimal TotalLiveInvestedFunds { get; }
        public long StrategyProviderId { get; }
        public EnvironmentType FollowerEnvironmentType { get; }
    }
}
