using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.TrendBars;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>
    /// A symbol's last bid and ask with the day's high, low and change: the day's bar comes from the server once a day, then
    /// each new bid moves the change from the day's open and widens the range.
    /// </summary>
    public sealed class SymbolDailyStatistics
    {
        private const int MinutesInDay = 24 * 60;

        private readonly ISymbol _symbol;
        private readonly ISymbolQuoteSource _quoteSource;
        private readonly ITrendBarSource _trendBarSource;
        private readonly DigitsInfo _digitsInfo;
        private readonly object _sync = new object();
        private Quote? _bid;
        private Quote? _ask;
        private decimal? _open;
        private decimal? _high;
        private decimal? _low;
        private DateTime _day;

        public SymbolDailyStatistics(ISymbol symbol, ISymbolQuoteSource quoteSource, ITrendBarSource trendBarSource)
        {
            _symbol = symbol;
            _quoteSource = quoteSource;
            _trendBarSource = trendBarSource;
            _digitsInfo = symbol.GetDigitsInfo();
            _quoteSource.QuotesChanged += OnQuotesChanged;
            OnQuotesChanged(symbol.Name);
        }

        /// <summary>
        /// Raised when a new bid or ask or the day's bar arrives; may come on any thread.
        /// </summary>
        public event Action Changed;

        public Quote? Bid => _bid;

        public Quote? Ask => _ask;

        public string High => _high.HasValue ? _digitsInfo.FormatPrice(_high.Value) : null;

        public string Low => _low.HasValue ? _digitsInfo.FormatPrice(_low.Value) : null;

        /// <summary>Null until both the day's open and a bid are known.</summary>
        public decimal? PriceDeviationInPercentage => _open > 0 && _bid.HasValue ? Math.Round((_bid.Value.Price - _open.Value) / _open.Value * 100, 2) : null;

        public decimal? PriceDeviationInPips => _open.HasValue && _bid.HasValue ? Math.Round((_bid.Value.Price - _open.Value) / _digitsInfo.PipSize, 1) : null;

        private async Task LoadDayAsync()
        {
            IReadOnlyList<TrendBar> bars = await _trendBarSource.GetTrendBarsAsync(_symbol.Name, MinutesInDay, 1, PublicCancellationToken.None);
            if (bars.Count == 0)
            {
                return;
            }

            TrendBar day = bars[bars.Count - 1];
            lock (_sync)
            {
                _open = (decimal)day.Open;
                _high = (decimal)day.High;
                _low = (decimal)day.Low;
                Widen();
            }

            Changed?.Invoke();
        }

        private void OnQuotesChanged(string symbolName)
        {
            if (symbolName != _symbol.Name || !_quoteSource.TryGetQuotes(symbolName, out Quote bid, out Quote ask))
            {
                return;
            }

            bool newDay;
            lock (_sync)
            {
                _bid = bid;
                _ask = ask;
                newDay = _day != DateTime.UtcNow.Date;
                _day = DateTime.UtcNow.Date;
                Widen();
            }

            if (newDay)
            {
                _ = LoadDayAsync();
            }

            Changed?.Invoke();
        }

        private void Widen()
        {
            if (_open.HasValue && _bid.HasValue)
            {
                _high = Math.Max(_high.Value, _bid.Value.Price);
                _low = Math.Min(_low.Value, _bid.Value.Price);
            }
        }
    }
}
