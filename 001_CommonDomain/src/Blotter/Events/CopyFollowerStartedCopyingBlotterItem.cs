/*
 * Immutable blotter entry recording that a copy follower started copying a strategy. The
 * constructor sets the item type to CopyFollowerStartedCopying and keeps ROI history, currency
 * data, names, amounts, the strategy provider id, the follower environment and the trader account
 * for read-only access.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;

namespace Common.Domain.Blotter.Events
{
    public class CopyFollowerStartedCopyingBlotterItem : BlotterItemBase,
        ICopyFollowerStartedCopyingBlotterItem
    {
        /// <summary>
        /// The arguments mirror CopyFollowerCreatedCopyingBlotterItem exactly, so the class chosen
        /// is the only thing that decides the reported item type.
        /// </summary>
        public CopyFollowerStartedCopyingBlotterItem(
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
                BlotterItemType.CopyFollowerStartedCopying,
                utcItemTime,
                analyticItemType)
        {
            // The ROI list is held by reference, so mutations to the underlying list made after
            // construction are visible here.
            Rois = rois;
            AllTimeTwroiRate = allTimeTwroiRate;
            InvestmentCurrency = investmentCurrency;
            DepositCurrencyDigits = depositCurrencyDigits;
            StrategyProviderName = strategyProviderName;
            // The constructor argument investorNickname surfaces as FollowerNickname.
            FollowerNickname = investorNickname;
            // InvestmentAmount is taken as given, and TotalLiveInvestedFunds is a separate
            // argument that is not computed from it.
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
