/*
 * Provider-side counterpart of the paid-commissions entry. It adds a volume fee and the received
 * amount, keeps a single TransactionId string, and has no follower id.
 */
using Common.Domain.CId.Account;

namespace Common.Domain.Blotter.Events
{
    public interface ICopyReceivedCommissionsBlotterItem : IBlotterItem
    {
        ICIdTraderAccount SubTraderAccount { get; }
        decimal CurrentBalance { get; }
        decimal ManagementFee { get; }
        decimal PerformanceFee { get; }
        decimal VolumeFee { get; }
        decimal ReceivedAmount { get; }
        string TransactionId { get; }
        string StrategyProviderName { get; }
        long StrategyProviderId { get; }
        string Currency { get; }
    }
}
