/*
 * Blotter entry carrying the details of a closed position.
 */
namespace Common.Domain.Blotter.Events.Trade
{
    public interface IPositionClosedBlotterItem : IBlotterItem
    {
        IPositionClosedEventInfo EventInfo { get; }
    }
}
