/*
 * Blotter entry carrying the fill details of a pending order.
 */
namespace Common.Domain.Blotter.Events.Trade
{
    public interface IPendingOrderFilledBlotterItem : IBlotterItem
    {
        IPendingOrderFilledEventInfo EventInfo { get; }
    }
}
