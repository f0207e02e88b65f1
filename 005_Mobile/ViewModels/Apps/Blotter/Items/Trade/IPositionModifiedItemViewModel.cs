/*
 * Declares what a modified position row adds to a trade event: the direction, the formatted take
 * profit and stop loss, the position id, and an action on that position.
 */
using Mobile.ViewModels.Apps.Blotter.Items;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    /// <summary>
    /// A position's protection was changed.
    /// </summary>
    public interface IPositionModifiedItemViewModel : ITradeEventItemViewModel
    {
        string DirectionText { get; }

        string TakeProfit { get; }

        string StopLoss { get; }

        long PositionId { get; }

        IPositionActionViewModel PositionActionViewModel { get; }
    }
}
