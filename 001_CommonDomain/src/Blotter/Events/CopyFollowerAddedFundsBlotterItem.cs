/*
 * Immutable blotter entry recording that a copy follower added funds to a strategy. The
 * constructor fixes the item type to CopyFollowerAddedFunds and stores ROI history, currency data,
 * names, amounts, the strategy provider id, the follower environment and the trader account for
 * read-only access.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;

namespace Common.Domain.Blotter.Events
{
    public class CopyFollowerAddedFundsBlotterItem : BlotterItemBase,
        ICopyFollowerAddedFundsBlotterItem
    {
        /// <summary>
        /// Two arguments are renamed on storage: investorNickname becomes FollowerNickname and
        /// additionalInvestment becomes AdditionalInvestedAmount. Unlike AccountCreatedItem, the
        /// type is passed to the base inline rather than through a static field.
        /// </summary>
        public CopyFollowerAddedFundsBlotterItem(
            long dynamicAndNotUniqueId,
            System.DateTime utcItemTime,
            string analyticItemType,
            IReadOnlyList<Roi> rois,
            decimal allTimeTwroiRate,
            string investmentCurrency,
            int depositCurrencyDigits,
            string strategyProviderName,
            string investorNickname,
            decimal additionalInvestment,
            decimal totalLiveInvestedFunds,
            long strategyProviderId,
            EnvironmentType followerEnvironmentType,
            ICIdTraderAccount traderAccount)
            : base(
                dynamicAndNotUniqueId,
                BlotterItemType.CopyFollowerAddedFunds,
                utcItemTime,
                analyticItemType)
        {
            // The ROI list is kept as the passed reference, so later changes to a mutable list
            // behind it show through Rois.
            Rois = rois;
            AllTimeTwroiRate = allTimeTwroiRate;
            InvestmentCurrency = investmentCurrency;
            DepositCurrencyDigits = depositCurrencyDigits;
            StrategyProviderName = strategyProviderName;
            FollowerNickname = investorNickname;
            // AdditionalInvestedAmount holds this top-up alone, while TotalLiveInvestedFunds comes
            // from its own argument. Nothing here derives one from the other, so callers must
            // supply consistent values.
            AdditionalInvestedAmount = additionalInvestment;
            TotalLiveInvestedFunds = totalLiveInvestedFunds;
            StrategyProviderId = strategyProviderId;
            FollowerEnvironmentType = followerEnvironmentType;
            TraderAccount = traderAccount;
        }

        public ICIdTraderAccount TraderAccount { get; }
        public string StrategyProviderName { get; }
        public int DepositCurrencyDigits { get; }
        public IReadOnlyList<Roi> Rois { get; }
        public decimal AllTimeTwroiRate { get; }
        public string InvestmentCurrency { get; }
        public string FollowerNickname { get; }
        public decimal AdditionalInvestedAmount { get; }
        public decimal TotalLiveInvestedFunds { get; }
        public long StrategyProviderId { get; }
        public EnvironmentType FollowerEnvironmentType { get; }
    }
}
