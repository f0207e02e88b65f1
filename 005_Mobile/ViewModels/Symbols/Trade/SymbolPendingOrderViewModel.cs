/*
 * Holds the side and type of a pending order, which start as buy limit, and places the order
 * through the given action.
 */
using System;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SizeControl;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Symbols.Trade
{
    public sealed class SymbolPendingOrderViewModel : ViewModelBase, ISymbolPendingOrderViewModel
    {
        private TradeSide _tradeSide = TradeSide.Buy;
        private OrderType _orderType = OrderType.Limit;

        public SymbolPendingOrderViewModel(ISizeViewModel sizeViewModel, Action<OrderType, TradeSide, decimal> placeOrder)
        {
            SizeViewModel = sizeViewModel;
            // Side, type and size are all read when the command runs rather than when it is built,
            // so later changes are used.
            PlaceOrderCommand = new MobileCommand(() => placeOrder(_orderType, _tradeSide, sizeViewModel.SizeValuesViewModel.Value));
        }

        public TradeSide TradeSide
        {
            get => _tradeSide;
            set
            {
                // The title is announced only when the value has changed.
                if (SetProperty(ref _tradeSide, value))
                {
                    RaisePropertyChanged(nameof(CreateOrderButtonTitle));
                }
            }
        }

        public OrderType OrderType
        {
            get => _orderType;
            set
            {
                if (SetProperty(ref _orderType, value))
                {
                    RaisePropertyChanged(nameof(CreateOrderButtonTitle));
                }
            }
        }

        public bool IsSellEnabled => true;

        public ISizeViewModel SizeViewModel { get; }

        /// <summary>
        /// Example: Sell with StopLimit gives Place Sell Stop Limit order; other types use their
        /// enum name.
        /// </summary>
        public string CreateOrderButtonTitle => $"Place {_tradeSide} {(_orderType == OrderType.StopLimit ? "Stop Limit" : _orderType.ToString())} order";

        public IMobileCommand PlaceOrderCommand { get; }
    }
}
