/*
 * Turns a position modification event into a blotter row titled with the worded
 * PositionModifiedType. Only the take profit and stop loss go to the base for formatting, because
 * no position price is shown. The main message is that title plus the symbol.
 */
using Common.Domain.Blotter;
using Common.Domain.Blotter.Events.Trade;
using Common.Domain.Traders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.Blotter.Filter;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    public sealed class PositionModifiedItemViewModel : TradeEventItemViewModelBase, IPositionModifiedItemViewModel
    {
        private readonly IPositionModifiedEventInfo _info;

        /// <summary>
        /// The enum name is turned into title words by ToWords, which is the same helper the filter
        /// groups use.
        /// </summary>
        public PositionModifiedItemViewModel(IPositionModifiedBlotterItem item, IPositionActionViewModel positionAction, IBlotterSymbolValueFormatterService formatter)
            : base(item, BlotterFilterGroupViewModel.ToWords(item.EventInfo.PositionModifiedType.ToString()), item.EventInfo.TraderAccount, item.EventInfo.SymbolName, item.EventInfo.Size,
                formatter, item.EventInfo.TakeProfit, item.EventInfo.StopLoss)
        {
            _info = item.EventInfo;
            PositionActionViewModel = positionAction;
        }

        public override string MainMessageText => $"{Title} {SymbolName}";

        public string DirectionText => _info.TradeSide == TradeSide.Buy ? MobileStrings.Buy : MobileStrings.Sell;

        /// <summary>
        /// The new take profit is shown, with "-" when it is absent and plain culture text until
        /// the symbol's digits are known.
        /// </summary>
        public string TakeProfit => FormatPrice(_info.TakeProfit);

        public string StopLoss => FormatPrice(_info.StopLoss);

        public long PositionId => _info.PositionId;

        public IPositionActionViewModel PositionActionViewModel { get; }
    }
}
