/*
 * Turns a market order fill event into a blotter row. The localized "orders filled" text,
 * formatted with a count of one, becomes the title. The position price, take profit and stop loss
 * go to the base class so they are formatted with the symbol's digits, and the main message reads
 * side, symbol and position price.
 */
using Common.Domain.Blotter;
using Common.Domain.Blotter.Events.Trade;
using Common.Domain.Traders;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    public sealed class MarketOrderFilledItemViewModel : TradeEventItemViewModelBase, IMarketOrderFilledItemViewModel
    {
        private readonly IMarketOrderFilledEventInfo _info;

        /// <summary>
        /// The three prices passed to the base are the ones FormatPrice can later show formatted.
        /// Any price not in that list falls back to plain current-culture text.
        /// </summary>
        public MarketOrderFilledItemViewModel(IMarketOrderFilledBlotterItem item, IPositionActionViewModel positionAction, IBlotterSymbolValueFormatterService formatter)
            : base(item, string.Format(MobileStrings.TradingNotification_OrdersFilled, 1), item.EventInfo.TraderAccount, item.EventInfo.SymbolName, item.EventInfo.Size,
                formatter, item.EventInfo.PositionPrice, item.EventInfo.TakeProfit, item.EventInfo.StopLoss)
        {
            _info = item.EventInfo;
            PositionActionViewModel = positionAction;
        }

        /// <summary>
        /// Any side other than Buy reads as Sell. Until the formatter returns, the price shows as
        /// plain culture text, or "-" when there is none.
        /// </summary>
        public override string MainMessageText => $"{(_info.TradeSide == TradeSide.Buy ? MobileStrings.Buy : MobileStrings.Sell)} {SymbolName} {FormatPrice(_info.PositionPrice)}";

        public TradeSide TradeSide => _info.TradeSide;

        public long PositionId => _info.PositionId;

        public IPositionActionViewModel PositionActionViewModel { get; }
    }
}
