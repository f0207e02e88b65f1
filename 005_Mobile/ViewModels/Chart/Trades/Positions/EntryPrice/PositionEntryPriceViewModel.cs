/*
 * Serves as both the entry line and the details label of one position. Price, time and side are
 * read from the position on every access. The size label is fixed at construction, and the profit
 * and pips labels change only when Update is called with new prices.
 */
using System;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Trades.Positions.EntryPrice
{
    /// <summary>
    /// The entry line of a position on the chart, with its label: side and size, profit at the current price (in the
    /// account's deposit currency) and the distance from the entry in pips.
    /// </summary>
    public sealed class PositionEntryPriceViewModel : ViewModelBase, IPositionEntryPriceViewModel, IPositionDetailsViewModel
    {
        private readonly TradePosition _position;
        private readonly ITradingService _trading;
        /// <summary>
        /// Stays empty until the first Update.
        /// </summary>
        private readonly ChartValueViewModel<string> _profit = new ChartValueViewModel<string>(string.Empty);
        private string _pipsWithTitle = string.Empty;

        public PositionEntryPriceViewModel(TradePosition position, ITradingService trading, IPanelContext panelContext, IChartColorsViewModel colorsViewModel)
        {
            _position = position;
            _trading = trading;
            PanelContext = panelContext;
            ColorsViewModel = colorsViewModel;
            // Shows up to two decimals without trailing zeros: 1.5 shows as 1.5, 2 as 2, and 1.257
            // as 1.26.
            FormattedSizeViewModel = new ChartValueViewModel<string>(position.Volume.ToString("0.##"));
        }

        public IPanelContext PanelContext { get; }

        public IChartColorsViewModel ColorsViewModel { get; }

        public double Price => (double)_position.EntryPrice;

        public DateTime TimeInUtc => _position.OpenTimeUtc;

        public TradeSide TradeSide => _position.TradeSide;

        public IPositionDetailsViewModel PositionDetails => this;

        public IValueViewModel<string> FormattedSizeViewModel { get; }

        public IValueViewModel<string> ProfitFormattedWithPrefixViewModel => _profit;

        public string PipsWithTitle
        {
            get => _pipsWithTitle;
            private set => SetProperty(ref _pipsWithTitle, value);
        }

        /// <summary>
        /// Always false, so a position label is never shown expanded.
        /// </summary>
        public bool IsExpanded => false;

        /// <summary>Shows the profit and the pips at the current prices.</summary>
        public void Update(decimal bid, decimal ask, decimal pipSize)
        {
            decimal? profit = _trading.Profit(_position);
            // A profit of 12.5 shows as +12.50, -3 as -3.00 and zero as 0.00; an unknown profit
            // shows as a dash.
            _profit.Value = profit.HasValue ? (profit > 0 ? "+" : string.Empty) + profit.Value.ToString("0.00") : "-";
            // A buy closes at the bid and a sell at the ask.
            decimal closePrice = _position.TradeSide == TradeSide.Buy ? bid : ask;
            // Positive when the position is in profit. A buy at 1.1000 with bid 1.1025 and pip
            // size 0.0001 gives 25.0, and a sell at 1.1000 with ask 1.1025 gives -25.0. A zero pip
            // size throws.
            decimal pips = (closePrice - _position.EntryPrice) / pipSize * (_position.TradeSide == TradeSide.Buy ? 1 : -1);
            PipsWithTitle = pips.ToString("0.0") + " pips";
        }
    }
}
