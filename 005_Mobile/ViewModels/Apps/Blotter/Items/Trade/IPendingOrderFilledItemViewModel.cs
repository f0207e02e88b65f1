/*
 * Declares what a filled pending order row adds to a trade event: a combined direction and order
 * type text, the order id, and an action on the resulting position.
 */
using Mobile.ViewModels.Apps.Blotter.Items;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    /// <summary>
    /// A pending order was filled.
    /// </summary>
    public interface IPendingOrderFilledItemViewModel : ITradeEventItemViewModel
    {
        string DirectionAndOrderTypeText { get; }

        long OrderId { get; }

        IPositionActionViewModel PositionActionViewModel { get; }
    }
}
