/*
 * Declares what a filled market order row adds to a trade event: the trade side, the position id
 * and a view model for acting on that position.
 */
using Common.Domain.Traders;
using Mobile.ViewModels.Apps.Blotter.Items;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    /// <summary>
    /// A market order was filled.
    /// </summary>
    public interface IMarketOrderFilledItemViewModel : ITradeEventItemViewModel
    {
        TradeSide TradeSide { get; }

        long PositionId { get; }

        IPositionActionViewModel PositionActionViewModel { get; }
    }
}
