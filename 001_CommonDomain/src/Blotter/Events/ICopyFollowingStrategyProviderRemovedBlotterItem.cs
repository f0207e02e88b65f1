/*
 * Blotter entry for a provider being removed, with an ICopyInvestmentEventInfo payload.
 */
namespace Common.Domain.Blotter.Events
{
    public interface ICopyFollowingStrategyProviderRemovedBlotterItem : IBlotterItem
    {
        ICopyInvestmentEventInfo EventInfo { get; }
    }
}
