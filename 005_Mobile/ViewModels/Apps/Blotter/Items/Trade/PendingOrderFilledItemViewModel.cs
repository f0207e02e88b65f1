/*
 * Turns a pending order fill event into a blotter row with the same "orders filled" title as a
 * market fill, but built around the order price. The order price, take profit and stop loss go to
 * the base for digit-aware formatting. The main message combines direction, order type, symbol and
 * order price.
 */
using Common.Domain.Blotter;
using Common.Domain.Blotter.Events.Trade;
using Common.Domain.Traders;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    public sealed class PendingOrderFilledItemViewModel : TradeEventItemViewModelBase, IPendingOrderFilledItemViewModel
    {
        private readonly IPendingOrderFilledEventInfo _info;

        public PendingOrderFilledItemViewModel(IPendingOrderFilledBlotterItem item, IPositionActionViewModel positionAction, IBlotterSymbolValueFormatterService formatter)
            : base(item, string.Format(MobileStrings.TradingNotification_OrdersFilled, 1), item.EventInfo.TraderAccount, item.EventInfo.SymbolName, item.EventInfo.Size,
                formatter, item.EventInfo.OrderPrice, item.EventInfo.TakeProfit, item.EventInfo.StopLoss)
        {
            _info = item.EventInfo;
            PositionActionViewModel = positionAction;
        }

        public override string MainMessageText => $"{DirectionAndOrderTypeText} {SymbolName} {FormatPrice(_info.OrderPrice)}";

        /// <summary>
        /// Non-Buy sides read as Sell. The order type is printed with its enum name, without
        /// localization.
        /// </summary>
        public string DirectionAndOrderTypeText => $"{(_info.TradeSide == TradeSide.Buy ? MobileStrings.Buy : MobileStrings.Sell)} {_info.OrderType}";

        public long OrderId => _info.OrderId;

        public IPositionActionViewModel PositionActionViewModel { get; }
    }
}
