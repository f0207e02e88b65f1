/*
 * Turns a position close event into a blotter row. The title is worded from how the position was
 * closed, and the execution price, take profit and stop loss go to the base for digit-aware
 * formatting. The main message is the title plus the execution price. Net profit is shown with the
 * account's deposit currency digits, and the action label and command are copied from the action
 * view model once.
 */
using Common.Domain.Blotter;
using Common.Domain.Blotter.Events.Trade;
using Common.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Filter;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    public sealed class PositionClosedItemViewModel : TradeEventItemViewModelBase, IPositionClosedItemViewModel
    {
        private readonly IPositionClosedEventInfo _info;

        /// <summary>
        /// ClosedBy is static because it runs inside the base constructor call, before any instance
        /// field is set.
        /// </summary>
        public PositionClosedItemViewModel(IPositionClosedBlotterItem item, IPositionActionViewModel positionAction, IBlotterSymbolValueFormatterService formatter)
            : base(item, BlotterFilterGroupViewModel.ToWords(ClosedBy(item.EventInfo)), item.EventInfo.TraderAccount, item.EventInfo.SymbolName, item.EventInfo.Size,
                formatter, item.EventInfo.ExecutionPrice, item.EventInfo.TakeProfit, item.EventInfo.StopLoss)
        {
            _info = item.EventInfo;
            ActionText = positionAction.Text;
            ActionCommand = positionAction.Command;
        }

        /// <summary>
        /// Title already names the kind of close, so only the execution price is appended.
        /// </summary>
        public override string MainMessageText => $"{Title} {FormatPrice(_info.ExecutionPrice)}";

        public string DirectionText => _info.TradeSide == TradeSide.Buy ? MobileStrings.Buy : MobileStrings.Sell;

        /// <summary>
        /// The take profit shows "-" when it is absent. Otherwise it is plain culture text until
        /// the formatter's result arrives.
        /// </summary>
        public string TakeProfit => FormatPrice(_info.TakeProfit);

        public string StopLoss => FormatPrice(_info.StopLoss);

        public long PositionId => _info.PositionId;

        /// <summary>
        /// Raw value kept for the view, for example for colouring gains and losses, while
        /// NetProfitWithDepositCurrency carries the display text.
        /// </summary>
        public decimal? NetProfit => _info.NetProfit;

        /// <summary>
        /// Without an account the digits default to 2 and the currency part stays empty. For
        /// example, a profit of 12.5 on an account with 2 digits in a deposit currency of USD comes
        /// out as Format's text for 12.5 at 2 digits, followed by "USD".
        /// </summary>
        public string NetProfitWithDepositCurrency => $"{Format(_info.NetProfit, _info.TraderAccount?.DepositCurrencyDigits ?? 2)} {_info.TraderAccount?.DepositCurrency}";

        public string ActionText { get; }

        public IMobileCommand ActionCommand { get; }

        /// <summary>
        /// "ClosedByStopLoss" when the deal tells what closed it, else the kind of close.
        /// </summary>
        private static string ClosedBy(IPositionClosedEventInfo info)
        {
            // When the event info object is also a PositionClosedBlotterItem, its CloseReason
            // prefixed with "ClosedBy" is used. Otherwise the PositionClosedType enum name is
            // used. Either string then goes through ToWords for the title.
            return info is PositionClosedBlotterItem closed ? $"ClosedBy{closed.CloseReason}" : info.PositionClosedType.ToString();
        }
    }
}
