/*
 * Declares what a closed position row adds to a trade event: the direction, formatted take profit
 * and stop loss, the position id, the raw net profit and the net profit with its currency, and an
 * action given as a label plus a command.
 */
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    /// <summary>
    /// A position was closed.
    /// </summary>
    public interface IPositionClosedItemViewModel : ITradeEventItemViewModel
    {
        string DirectionText { get; }

        string TakeProfit { get; }

        string StopLoss { get; }

        long PositionId { get; }

        decimal? NetProfit { get; }

        string NetProfitWithDepositCurrency { get; }

        string ActionText { get; }

        IMobileCommand ActionCommand { get; }
    }
}
