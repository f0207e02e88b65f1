/*
 * Blotter entry for a provider resuming, carrying an ICopyInvestmentEventInfo payload.
 */
namespace Common.Domain.Blotter.Events
{
    public interface ICopyFollowingStrategyProviderResumedBlotterItem : IBlotterItem
    {
        ICopyInvestmentEventInfo EventInfo { get; }
    }
}
