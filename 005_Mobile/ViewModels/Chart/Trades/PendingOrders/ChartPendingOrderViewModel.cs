/*
 * Gathers a pending order's chart lines. The entry line's command cancels the order through the
 * trading service, and the stop loss and take profit lines are built only when the order has them.
 * Selection and quote updates are passed on to the entry line.
 */
using Common.Domain.Trading;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    /// <summary>
    /// A pending order on the chart: its entry line, whose cross cancels the order, and its stop loss and take profit lines,
    /// when set.
    /// </summary>
    public sealed class ChartPendingOrderViewModel : IChartPendingOrderViewModel
    {
        private readonly PendingOrderEntryPriceViewModel _entryPrice;

        public ChartPendingOrderViewModel(TradeOrder order, decimal pipSize, ITradingService tradingService, IPanelContext panelContext,
                                          IChartColorsViewModel colorsViewModel)
        {
            Order = order;
            // Cancelling sends the Id of the order captured here to the trading service.
            _entryPrice = new PendingOrderEntryPriceViewModel(order, panelContext, colorsViewModel, new MobileCommand(() => tradingService.CancelOrder(order.Id)));
            // Null when the order has no stop loss, and the take profit line follows the same
            // rule, so the views must handle a missing line.
            StopLossViewModel = order.StopLoss.HasValue ? new ProtectionLineViewModel(order, true, pipSize, tradingService, panelContext, colorsViewModel) : null;
            TakeProfitViewModel = order.TakeProfit.HasValue ? new ProtectionLineViewModel(order, false, pipSize, tradingService, panelContext, colorsViewModel) : null;
        }

        public TradeOrder Order { get; }

        public IPendingOrderEntryPriceViewModel EntryPriceViewModel => _entryPrice;

        public IChartProtectionViewModel StopLossViewModel { get; }

        public IChartProtectionViewModel TakeProfitViewModel { get; }

        public bool IsSelected
        {
            get => _entryPrice.IsSelected;
            // Selection is stored on the entry line; ChartPriceScrollablesViewModel sets it when
            // the order becomes the top item.
            set => _entryPrice.IsSelected = value;
        }

        public void Update(decimal bid, decimal ask)
        {
            // Only the entry line follows quotes, because the protection lines compute their
            // values once.
            _entryPrice.Update(bid, ask);
        }
    }
}
