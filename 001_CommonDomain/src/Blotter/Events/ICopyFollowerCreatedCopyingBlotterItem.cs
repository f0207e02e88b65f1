/*
 * Blotter entry for a follower who has started copying a strategy. It has the same members, in the
 * same order, as the started-copying entry: sub-account, investment currency and digits, provider
 * name and id, ROI series, nickname, invested amount, live total, return rate and environment.
 */
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;
using System.Collections.Generic;

namespace Common.Domain.Blotter.Events
{
    public interface ICopyFollowerCreatedCopyingBlotterItem : IBlotterItem
    {
        ICIdTraderAccount TraderAccount { get; }
        string InvestmentCurrency { get; }
        int DepositCurrencyDigits { get; }
        string StrategyProviderName { get; }
        IReadOnlyList<Roi> Rois { get; }
        string FollowerNickname { get; }
        decimal InvestmentAmount { get; }
        decimal TotalLiveInvestedFunds { get; }
        long StrategyProviderId { get; }
        decimal AllTimeTwroiRate { get; }
        EnvironmentType FollowerEnvironmentType { get; }
    }
}
