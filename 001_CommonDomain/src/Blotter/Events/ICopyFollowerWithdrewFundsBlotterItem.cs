/*
 * Blotter entry for a follower withdrawing funds from a copied strategy. WithdrawnAmount is held
 * apart from TotalLiveInvestedFunds. As with the added-funds entry, it has an investment currency
 * and digit count for formatting, plus provider, ROI series, return rate and environment.
 */
using Common.Domain.Account;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;
using System.Collections.Generic;

namespace Common.Domain.Blotter.Events
{
    public interface ICopyFollowerWithdrewFundsBlotterItem : IBlotterItem
    {
        ICIdTraderAccount TraderAccount { get; }
        string StrategyProviderName { get; }
        IReadOnlyList<Roi> Rois { get; }
        string FollowerNickname { get; }
        decimal WithdrawnAmount { get; }
        decimal TotalLiveInvestedFunds { get; }
        long StrategyProviderId { get; }
        decimal AllTimeTwroiRate { get; }
        string InvestmentCurrency { get; }
        int DepositCurrencyDigits { get; }
        EnvironmentType FollowerEnvironmentType { get; }
    }
}
