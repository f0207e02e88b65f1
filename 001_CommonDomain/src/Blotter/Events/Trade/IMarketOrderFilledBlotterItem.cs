/*
 * Blotter entry carrying the fill details of a market order.
 */
namespace Common.Domain.Blotter.Events.Trade
{
    public interface IMarketOrderFilledBlotterItem : IBlotterItem
    {
        IMarketOrderFilledEventInfo EventInfo { get; }
    }
}
