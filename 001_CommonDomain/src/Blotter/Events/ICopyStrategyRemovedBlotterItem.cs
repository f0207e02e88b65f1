/*
 * Blotter entry for a removed strategy, with an ICopyStrategyEventInfo payload.
 */
namespace Common.Domain.Blotter.Events
{
    public interface ICopyStrategyRemovedBlotterItem : IBlotterItem
    {
        ICopyStrategyEventInfo EventInfo { get; }
    }
}
