/*
 * Turns an order rejection event into a blotter row titled with the reject reason. No prices go to
 * the base, so nothing is formatted with symbol digits. The main message reads side, order type
 * and symbol, and the details label and command are taken once from the action view model given at
 * construction.
 */
using Common.Domain.Blotter;
using Common.Domain.Blotter.Events.Trade;
using Common.Domain.Traders;
using Mobile.LocalizedStrings;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    public sealed class OrderRejectedItemViewModel : TradeEventItemViewModelBase, IOrderRejectedItemViewModel
    {
        private readonly IOrderRejectedEventInfo _info;

        public OrderRejectedItemViewModel(IOrderRejectedBlotterItem item, IPositionActionViewModel symbolAction, IBlotterSymbolValueFormatterService formatter)
            : base(item, item.EventInfo.RejectReason, item.EventInfo.TraderAccount, item.EventInfo.SymbolName, item.EventInfo.Size,
                formatter)
        {
            _info = item.EventInfo;
            // Label and command are copied now, so later changes to the action view model's Text
            // or Command do not reach this row.
            ShowDetailsText = symbolAction.Text;
            ShowDetailsCommand = symbolAction.Command;
        }

        public override string MainMessageText => $"{(_info.TradeSide == TradeSide.Buy ? MobileStrings.Buy : MobileStrings.Sell)} {OrderTypeString} {SymbolName}";

        /// <summary>
        /// This is the enum member's name as it stands, not a localized string.
        /// </summary>
        public string OrderTypeString => _info.OrderType.ToString();

        public long OrderId => _info.OrderId;

        public string RejectReasonText => _info.RejectReason;

        public string ShowDetailsText { get; }

        public IMobileCommand ShowDetailsCommand { get; }
    }
}
