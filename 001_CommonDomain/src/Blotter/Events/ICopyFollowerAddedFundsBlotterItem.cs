/*
 * Blotter entry for a follower adding funds to a copied strategy. It holds the follower's
 * sub-account, the provider's name and id, the amount added, the live total invested, the return
 * rate with its ROI series, and the follower's environment. Of the follower entries, only this one
 * has AdditionalInvestedAmount.
 */
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;
using System.Collections.Generic;

namespace Common.Domain.Blotter.Events
{
    public interface ICopyFollowerAddedFundsBlotterItem : IBlotterItem
    {
        ICIdTraderAccount TraderAccount { get; }
        string StrategyProviderName { get; }
        int DepositCurrencyDigits { get; }
        IReadOnlyList<Roi> Rois { get; }
        string FollowerNickname { get; }
        decimal AdditionalInvestedAmount { get; }
        decimal TotalLiveInvestedFunds { get; }
        long StrategyProviderId { get; }
        decimal AllTimeTwroiRate { get; }
        string InvestmentCurrency { get; }
        EnvironmentType FollowerEnvironmentType { get; }
    }
}
