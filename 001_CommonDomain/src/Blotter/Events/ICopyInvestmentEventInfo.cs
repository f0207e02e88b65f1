/*
 * Payload carried by the copy-following blotter entries. It holds the follower's sub-account and
 * id, the provider name, the ROI series and all-time return rate, one amount, and a deposit
 * currency.
 */
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;
using System.Collections.Generic;

namespace Common.Domain.Blotter.Events
{
    public interface ICopyInvestmentEventInfo
    {
        ICIdTraderAccount SubTraderAccount { get; }
        string StrategyProviderName { get; }
        IReadOnlyList<Roi> Rois { get; }
        string DepositCurrency { get; }
        /// <summary>
        /// Nullable here, unlike the int digit counts on the follower entries, so formatting code
        /// needs a fallback.
        /// </summary>
        int? DepositCurrencyDigits { get; }
        decimal AllTimeTwroiRate { get; }
        decimal Amount { get; }
        long FollowerId { get; }
    }
}
