using System.Collections.Generic;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Roi;

namespace Common.Domain.Blotter.Events
{
    /// <summary>
    /// The user's copying an event of copy trading is about: the strategy, its return, the account it copies into and
    /// the amount it holds.
    /// </summary>
    public sealed class CopyInvestmentEventInfo : ICopyInvestmentEventInfo
    {
        public CopyInvestmentEventInfo(long followerId, ICIdTraderAccount subTraderAccount, string strategyProviderName, IReadOnlyList<Roi> rois,
            decimal allTimeTwroiRate, decimal amount, string depositCurrency, int? depositCurrencyDigits)
        {
            FollowerId = followerId;
            SubTraderAccount = subTraderAccount;
            StrategyProviderName = strategyProviderName;
            Rois = rois;
            AllTimeTwroiRate = allTimeTwroiRate;
            Amount = amount;
            DepositCurrency = depositCurrency;
            DepositCurrencyDigits = depositCurrencyDigits;
        }

        public ICIdTraderAccount SubTraderAccount { get; }

        public string StrategyProviderName { get; }

        public IReadOnlyList<Roi> Rois { get; }

        public string DepositCurrency { get; }

        public int? DepositCurrencyDigits { get; }

        public decimal AllTimeTwroiRate { get; }

        public decimal Amount { get; }

        public long FollowerId { get; }
    }
}
