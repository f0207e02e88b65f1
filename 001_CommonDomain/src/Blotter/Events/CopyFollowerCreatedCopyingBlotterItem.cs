/*
 * Immutable blotter entry recording that a copy follower created a copying relationship with a
 * strategy. The constructor fixes the item type to CopyFollowerCreatedCopying and stores ROI
 * history, currency data, names, amounts, the strategy provider id, the follower environment and
 * the trader account for read-only access.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;

namespace Common.Domain.Blotter.Events
{
    public class CopyFollowerCreatedCopyingBlotterItem : BlotterItemBase,
        ICopyFollowerCreatedCopyingBlotterItem
    {
        /// <summary>
        /// The parameter list matches CopyFollowerStartedCopyingBlotterItem's in order and types,
        /// and only the item type given to the base differs. Picking the wrong class therefore
        /// compiles but mislabels the entry.
        /// </summary>
        public CopyFollowerCreatedCopyingBlotterItem(
            long dynamicAndNotUniqueId,
            System.DateTime utcItemTime,
            string analyticItemType,
            IReadOnlyList<Roi> rois,
            decimal allTimeTwroiRate,
            string investmentCurrency,
            int depositCurrencyDigits,
            string strategyProviderName,
            string investorNickname,
            decimal investmentAmount,
            decimal totalLiveInvestedFunds,
            long strategyProviderId,
            EnvironmentType followerEnvironmentType,
            ICIdTraderAccount traderAccount)
            : base(
                dynamicAndNotUniqueId,
                BlotterItemType.CopyFollowerCreatedCopying,
                utcItemTime,
                analyticItemType)
        {
            // Rois keeps the caller's list reference rather than a copy of its elements.
            Rois = rois;
            AllTimeTwroiRate = allTimeTwroiRate;
            InvestmentCurrency = investmentCurrency;
            DepositCurrencyDigits = depositCurrencyDigits;
            StrategyProviderName = strategyProviderName;
            // investorNickname is stored as FollowerNickname.
            FollowerNickname = investorNickname;
            // InvestmentAmount and TotalLiveInvestedFunds are stored independently from separate
            // arguments, with no check that one fits within the other.
            InvestmentAmount = investmentAmount;
            TotalLiveInvestedFunds = totalLiveInvestedFunds;
            StrategyProviderId = strategyProviderId;
            FollowerEnvironmentType = followerEnvironmentType;
            TraderAccount = traderAccount;
        }

        public ICIdTraderAccount TraderAccount { get; }
        public int DepositCurrencyDigits { get; }
        public string StrategyProviderName { get; }
        public IReadOnlyList<Roi> Rois { get; }
        public decimal AllTimeTwroiRate { get; }
        public string InvestmentCurrency { get; }
        public string FollowerNickname { get; }
        public decimal InvestmentAmount { get; }
        public decimal TotalLiveInvestedFunds { get; }
        public long StrategyProviderId { get; }
        public EnvironmentType FollowerEnvironmentType { get; }
    }
}
