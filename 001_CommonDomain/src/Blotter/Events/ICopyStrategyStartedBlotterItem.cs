/*
 * Blotter entry for a started strategy, with an ICopyStrategyEventInfo payload.
 */
namespace Common.Domain.Blotter.Events
{
    public interface ICopyStrategyStartedBlotterItem : IBlotterItem
    {
        ICopyStrategyEventInfo EventInfo { get; }
    }
}
