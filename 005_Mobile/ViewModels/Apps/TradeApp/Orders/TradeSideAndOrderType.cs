using Common.Domain.Trade;
using Common.Domain.Traders;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    /// <summary>
    /// An order's side and kind together, which pick its icon.
    /// </summary>
    public readonly struct TradeSideAndOrderType
    {
        public TradeSideAndOrderType(TradeSide tradeSide, OrderType orderType)
        {
            TradeSide = tradeSide;
            OrderType = orderType;
        }

        public TradeSide TradeSide { get; }

        public OrderType OrderType { get; }
    }
}
