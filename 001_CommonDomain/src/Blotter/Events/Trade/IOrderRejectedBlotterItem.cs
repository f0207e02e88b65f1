/*
 * Blotter entry carrying the details of a rejected order.
 */
namespace Common.Domain.Blotter.Events.Trade
{
    public interface IOrderRejectedBlotterItem : IBlotterItem
    {
        IOrderRejectedEventInfo EventInfo { get; }
    }
}
