/*
 * Blotter entry for a stopped strategy, with an ICopyStrategyEventInfo payload.
 */
namespace Common.Domain.Blotter.Events
{
    public interface ICopyStrategyStoppedBlotterItem : IBlotterItem
    {
        ICopyStrategyEventInfo EventInfo { get; }
    }
}
