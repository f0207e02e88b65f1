/*
 * Blotter entry for a created strategy, with an ICopyStrategyEventInfo payload.
 */
namespace Common.Domain.Blotter.Events
{
    public interface ICopyStrategyCreatedBlotterItem : IBlotterItem
    {
        ICopyStrategyEventInfo EventInfo { get; }
    }
}
