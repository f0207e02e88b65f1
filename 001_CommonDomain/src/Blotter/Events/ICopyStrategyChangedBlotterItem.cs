/*
 * Blotter entry for a changed strategy, with an ICopyStrategyEventInfo payload.
 */
namespace Common.Domain.Blotter.Events
{
    public interface ICopyStrategyChangedBlotterItem : IBlotterItem
    {
        ICopyStrategyEventInfo EventInfo { get; }
    }
}
