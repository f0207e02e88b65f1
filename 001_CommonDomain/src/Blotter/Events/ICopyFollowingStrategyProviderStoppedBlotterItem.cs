/*
 * Blotter entry for a provider stopping, carrying an ICopyInvestmentEventInfo payload.
 */
namespace Common.Domain.Blotter.Events
{
    public interface ICopyFollowingStrategyProviderStoppedBlotterItem : IBlotterItem
    {
        ICopyInvestmentEventInfo EventInfo { get; }
    }
}
