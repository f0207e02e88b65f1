/*
 * Gathers a position's chart lines. Its entry line shows profit and pips, and the stop loss and
 * take profit lines are built only when the position has them. Quote updates are passed on to the
 * entry line together with a pip size.
 */
using Common.Domain.Trading;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;

namespace Mobile.ViewModels.Chart.Trades.Positions
{
    /// <summary>
    /// A position on the chart: its entry line and its stop loss and take profit lines, when set.
    /// </summary>
    public sealed class ChartPositionViewModel : IChartPositionViewModel
    {
        private readonly PositionEntryPriceViewModel _entryPrice;

        public ChartPositionViewModel(TradePosition position, decimal pipSize, ITradingService tradingService, IPanelContext panelContext,
                                      IChartColorsViewModel colorsViewModel)
        {
            Position = position;
            // The entry line asks the trading service for profit itself; only the prices come in
            // through Update.
            _entryPrice = new PositionEntryPriceViewModel(position, tradingService, panelContext, colorsViewModel);
            // Null when unset, so the views must handle a missing line.
            StopLossViewModel = position.StopLoss.HasValue ? new ProtectionLineViewModel(position, true, pipSize, tradingService, panelContext, colorsViewModel) : null;
            TakeProfitViewModel = position.TakeProfit.HasValue ? new ProtectionLineViewModel(position, false, pipSize, tradingService, panelContext, colorsViewModel) : null;
        }

        public TradePosition Position { get; }

        public IPositionEntryPriceViewModel EntryPriceViewModel => _entryPrice;

        public IChartProtectionViewModel StopLossViewModel { get; }

        public IChartProtectionViewModel TakeProfitViewModel { get; }

        public void Update(decimal bid, decimal ask, decimal pipSize)
        {
            // The pip size comes from the caller on every update, not from the value given to the
            // constructor.
            _entryPrice.Update(bid, ask, pipSize);
        }
    }
}
