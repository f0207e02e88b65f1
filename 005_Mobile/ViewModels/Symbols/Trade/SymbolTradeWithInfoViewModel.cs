/*
 * Tracks which order kind is chosen on the trade panel. A tap on a kind selects it, and selecting
 * a pending kind also sets that kind on the pending order view model. A long tap opens the new
 * order screen on its own kind, and the navigate command opens it on the selected kind. Market is
 * selected at first.
 */
using System;
using Common.Domain.Trade;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Symbols.Trade
{
    /// <summary>
    /// Switches the panel between market buttons and the pending order kinds; a long tap, or the
    /// advanced link, opens the new order screen on the chosen kind.
    /// </summary>
    public sealed class SymbolTradeWithInfoViewModel : ViewModelBase, ISymbolTradeWithInfoViewModel
    {
        /// <summary>
        /// The concrete type is kept so the order type can be set on it; it is exposed only through
        /// its interface.
        /// </summary>
        private readonly SymbolPendingOrderViewModel _pendingOrder;
        private OrderType _selected = OrderType.Market;

        public SymbolTradeWithInfoViewModel(
            ISymbolTradeHeaderViewModel header,
            ISymbolTradeViewModel trade,
            SymbolPendingOrderViewModel pendingOrder,
            bool showAdvanced,
            Action<OrderType> openNewOrderScreen)
        {
            SymbolTradeHeaderViewModel = header;
            TradeViewModel = trade;
            _pendingOrder = pendingOrder;
            ShowAdvanced = showAdvanced;
            // The selection is read when the command runs, so the screen opens on whatever kind is
            // chosen at that moment.
            NavigateToNewOrderScreenCommand = new MobileCommand(() => openNewOrderScreen(_selected));
            MarketOrderCommand = new MobileCommand(() => Select(OrderType.Market));
            LimitOrderCommand = new MobileCommand(() => Select(OrderType.Limit));
            StopOrderCommand = new MobileCommand(() => Select(OrderType.Stop));
            StopLimitOrderCommand = new MobileCommand(() => Select(OrderType.StopLimit));
            // Long taps navigate directly and leave the selection as it was.
            MarketOrderLongTapCommand = new MobileCommand(() => openNewOrderScreen(OrderType.Market));
            LimitOrderLongTapCommand = new MobileCommand(() => openNewOrderScreen(OrderType.Limit));
            StopOrderLongTapCommand = new MobileCommand(() => openNewOrderScreen(OrderType.Stop));
            StopLimitOrderLongTapCommand = new MobileCommand(() => openNewOrderScreen(OrderType.StopLimit));
        }

        public ISymbolTradeHeaderViewModel SymbolTradeHeaderViewModel { get; }

        public ISymbolTradeViewModel TradeViewModel { get; }

        public ISymbolPendingOrderViewModel PendingOrderViewModel => _pendingOrder;

        public bool ShowMarketOrder => _selected == OrderType.Market;

        public bool ShowAdvanced { get; }

        public bool LimitOrderSelected => _selected == OrderType.Limit;

        public bool StopOrderSelected => _selected == OrderType.Stop;

        public bool StopLimitOrderSelected => _selected == OrderType.StopLimit;

        public IMobileCommand NavigateToNewOrderScreenCommand { get; }

        public IMobileCommand MarketOrderCommand { get; }

        public IMobileCommand MarketOrderLongTapCommand { get; }

        public IMobileCommand LimitOrderCommand { get; }

        public IMobileCommand LimitOrderLongTapCommand { get; }

        public IMobileCommand StopOrderCommand { get; }

        public IMobileCommand StopOrderLongTapCommand { get; }

        public IMobileCommand StopLimitOrderCommand { get; }

        public IMobileCommand StopLimitOrderLongTapCommand { get; }

        private void Select(OrderType orderType)
        {
            _selected = orderType;
            // Market is not a pending type, so the pending order keeps the last pending type
            // chosen: after Limit then Market, it still holds Limit.
            if (orderType != OrderType.Market)
            {
                _pendingOrder.OrderType = orderType;
            }

            // An empty name announces that every property may have changed, which refreshes
            // ShowMarketOrder and the three Selected flags together.
            RaisePropertyChanged(string.Empty);
        }
    }
}
