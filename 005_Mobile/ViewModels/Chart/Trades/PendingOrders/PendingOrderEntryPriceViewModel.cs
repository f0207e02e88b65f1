using Common.Domain.Trade;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    /// <summary>
    /// The entry line of a pending order on the chart, with its label: size and order type, the grip while it is the one
    /// selected, and the cross that cancels it. The order is valid while the market has not reached its price yet.
    /// </summary>
    public sealed class PendingOrderEntryPriceViewModel : ViewModelBase, IPendingOrderEntryPriceViewModel, IPendingOrderDetailsViewModel
    {
        private readonly TradeOrder _order;
        private bool _isSelected;
        private bool _isValidOrder = true;

        public PendingOrderEntryPriceViewModel(TradeOrder order, IPanelContext panelContext, IChartColorsViewModel colorsViewModel, IMobileCommand closeCommand)
        {
            _order = order;
            PanelContext = panelContext;
            ColorsViewModel = colorsViewModel;
            CloseCommand = closeCommand;
            FormattedSizeViewModel = new ChartValueViewModel<string>(order.Volume.ToString("0.##"));
        }

        public IPanelContext PanelContext { get; }

        public IChartColorsViewModel ColorsViewModel { get; }

        public double Price => (double)(_order.Price ?? 0m);

        public TradeSide TradeSide => _order.TradeSide;

        public ProtectionColor OrderColor => !_isValidOrder ? ProtectionColor.YellowDarkened : _order.TradeSide == TradeSide.Buy ? ProtectionColor.Green : ProtectionColor.Red;

        public bool IsValidOrder
        {
            get => _isValidOrder;
            private set
            {
                if (SetProperty(ref _isValidOrder, value))
                {
                    RaisePropertyChanged(nameof(OrderColor));
                }
            }
        }

        public IPendingOrderDetailsViewModel PendingOrderDetails => this;

        public PendingOrderTypeWithTradeSide OrderTypeWithTradeSide => (_order.OrderType, _order.TradeSide) switch
        {
            (OrderType.Limit, TradeSide.Buy) => PendingOrderTypeWithTradeSide.BuyLimit,
            (OrderType.Limit, _) => PendingOrderTypeWithTradeSide.SellLimit,
            (OrderType.StopLimit, TradeSide.Buy) => PendingOrderTypeWithTradeSide.BuyStopLimit,
            (OrderType.StopLimit, _) => PendingOrderTypeWithTradeSide.SellStopLimit,
            (_, TradeSide.Buy) => PendingOrderTypeWithTradeSide.BuyStop,
            _ => PendingOrderTypeWithTradeSide.SellStop
        };

        public IValueViewModel<string> FormattedSizeViewModel { get; }

        /// <summary>The order selected on the chart shows its grip.</summary>
        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public IMobileCommand CloseCommand { get; }

        /// <summary>
        /// A buy limit waits below the ask and a buy stop above it; a sell limit waits above the bid and a sell stop below it.
        /// </summary>
        public void Update(decimal bid, decimal ask)
        {
            decimal price = _order.Price ?? 0m;
            decimal market = _order.TradeSide == TradeSide.Buy ? ask : bid;
            bool waitsBelow = (_order.OrderType == OrderType.Limit) == (_order.TradeSide == TradeSide.Buy);
            IsValidOrder = waitsBelow ? price < market : price > market;
        }
    }
}
