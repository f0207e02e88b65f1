/*
 * Blotter entry carrying the details of a modified position.
 */
namespace Common.Domain.Blotter.Events.Trade
{
    public interface IPositionModifiedBlotterItem : IBlotterItem
    {
        IPositionModifiedEventInfo EventInfo { get; }
    }
}
