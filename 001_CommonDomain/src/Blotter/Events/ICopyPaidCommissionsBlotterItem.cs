/*
 * Blotter entry for commissions a follower paid to a strategy provider: management and performance
 * fees, the amount paid, the current balance and currency, and the ids of both parties.
 * TransactionIds holds all the transaction ids in one string.
 */
using Common.Domain.CId.Account;

namespace Common.Domain.Blotter.Events
{
    public interface ICopyPaidCommissionsBlotterItem : IBlotterItem
    {
        ICIdTraderAccount SubTraderAccount { get; }
        string StrategyProviderName { get; }
        string Currency { get; }
        decimal CurrentBalance { get; }
        decimal ManagementFee { get; }
        decimal PerformanceFee { get; }
        decimal PaidAmount { get; }
        string TransactionIds { get; }
        long StrategyProviderId { get; }
        long FollowerId { get; }
    }
}
