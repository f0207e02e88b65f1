/*
 * Keeps one chart's bars or ticks in an IChartSourceData that every reader and writer reaches
 * under _sync, so loads, the quote handler and callers see it consistently. Reload clears the data
 * and starts the initial load. LoadHistoryAsync runs only after that load has ended; it requests
 * the range ending at the oldest loaded item and inserts it in front. Each load cancels the one
 * before it, so only the latest result is applied, and every change is announced through the
 * events after the lock is released.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Time;
using Common.Domain.TickData;
using Common.Domain.TrendBars;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Chart.ChartSource
{
    /// <summary>
    /// The data of one symbol and period: trend bars of a time frame, or the ticks that tick, Renko and range bars are made of.
    /// It loads the initial range <see cref="ITimeFramePeriodsService"/> gives, older ranges on <see cref="LoadHistoryAsync"/>
    /// until the server has none, and follows the symbol's bid: the last bar takes each bid (a new bar opens once its period has
    /// ended), and each bid that moved is a new tick.
    /// </summary>
    public sealed class ChartSourceToken : IChartSourceToken
    {
        private readonly object _sync = new object();
        private readonly ITrendBarSource _trendBarSource;
        private readonly IHistoricalTicksProvider _ticksProvider;
        private readonly ISymbolQuoteSource _quoteSource;
        private readonly ITimeFramePeriodsService _periodsService;
        private readonly ILocalTimeService _localTimeService;
        /// <summary>
        /// The owner's callback, called on Dispose so the owner can forget this token.
        /// </summary>
        private readonly Action<ChartSourceToken> _disposed;
        private IChartSourceData _data;
        /// <summary>
        /// Token of the load in progress. Each new load replaces it and cancels the previous one.
        /// </summary>
        private PrivateCancellationToken _loading;
        private bool _isLoading;

        /// <param name="ticksProvider">Null for time frames, whose bars the <paramref name="trendBarSource"/> gives.</param>
        public ChartSourceToken(string symbolName, ChartFramePeriod framePeriod, ITrendBarSource trendBarSource, IHistoricalTicksProvider ticksProvider,
                                ISymbolQuoteSource quoteSource, ITimeFramePeriodsService periodsService, ILocalTimeService localTimeService,
                                Action<ChartSourceToken> disposed)
        {
            SymbolName = symbolName;
            FramePeriod = framePeriod;
            _trendBarSource = trendBarSource;
            _ticksProvider = ticksProvider;
            _quoteSource = quoteSource;
            _periodsService = periodsService;
            _localTimeService = localTimeService;
            _disposed = disposed;
            // Starts with an empty store of the kind this token uses (trend bars when there is no
            // ticks provider, ticks otherwise), so reads are valid before any load.
            _data = NewData(null, null);
            _quoteSource.QuotesChanged += OnQuotesChanged;
        }

        public event Action InitialLoaded;

        public event Action<int> HistoryLoaded;

        /// <summary>
        /// Passes the index of the bar or tick that changed or was added, and whether it was added.
        /// </summary>
        public event Action<int, bool> LiveDataUpdated;

        /// <summary>
        /// Raised when a load succeeds after one that brought no data.
        /// </summary>
        public event Action ErrorHandled;

        public event Action IsLoadingChanged;

        public string SymbolName { get; }

        public ChartFramePeriod FramePeriod { get; }

        public int Count
        {
            get
            {
                lock (_sync)
                {
                    return _data.Count;
                }
            }
        }

        public bool IsInitialLoaded { get; private set; }

        public bool IsLoading => _isLoading;

        public bool HasMoreHistory { get; private set; }

        /// <summary>
        /// <see cref="ChartSourceErrorType.Unknown"/> while the initial load brought no data.
        /// </summary>
        public ChartSourceErrorType? Error { get; private set; }

        /// <summary>
        /// A period value below 1 is taken as one minute, which keeps the bar count and
        /// bar-boundary arithmetic from dividing by zero.
        /// </summary>
        private int PeriodMinutes => Math.Max(1, FramePeriod.Value);

        /// <summary>
        /// Drops the data and loads the initial range again.
        /// </summary>
        public void Reload()
        {
            lock (_sync)
            {
                _data.Clear();
                IsInitialLoaded = false;
                // Set so that LoadHistoryAsync can run once the initial load ends; the page that
                // load returns then decides the value.
                HasMoreHistory = true;
            }

            DateTime end = _periodsService.GetInitialEndDate();
            _ = LoadAsync(_periodsService.GetStartDateByEndDate(FramePeriod, end), end, false);
        }

        public void LoadHistoryAsync()
        {
            DateTime end;
            lock (_sync)
            {
                // Skipped until the initial load has ended, while any load runs, and once a page
                // came back empty.
                if (!IsInitialLoaded || _isLoading || !HasMoreHistory)
                {
                    return;
                }

                // The new range ends at the open time of the oldest item held, so history pages
                // join onto the front of the data. With no data, it falls back to the initial end
                // date.
                end = _data.Count > 0 ? _data.GetOpenTimeByIndex(0).DateTime : _periodsService.GetInitialEndDate();
            }

            _ = LoadAsync(_periodsService.GetStartDateByEndDate(FramePeriod, end), end, true);
        }

        public void InvokeCommand(IChartSourceCommand command)
        {
            lock (_sync)
            {
                if (_data is TrendBarsSourceData trendBars)
                {
                    command.Handle(trendBars);
                }
                else
                {
                    command.Handle((TicksSourceData)_data);
                }
            }
        }

        public DateTimeKey GetOpenTimeByIndex(int index)
        {
            lock (_sync)
            {
                return _data.GetOpenTimeByIndex(index);
            }
        }

        public int GetIndexByOpenTime(in DateTimeKey openTime, bool estimate)
        {
            lock (_sync)
            {
                return _data.GetIndexByOpenTime(openTime, estimate);
            }
        }

        public void Dispose()
        {
            // Unsubscribes from quotes, cancels a running load and stops the provider so no late
            // result reaches the data, then removes itself through the owner's callback.
            _quoteSource.QuotesChanged -= OnQuotesChanged;
            _loading?.Cancel();
            _ticksProvider?.StopLoading();
            _disposed(this);
        }

        private async Task LoadAsync(DateTime from, DateTime to, bool isHistory)
        {
            _loading?.Cancel();
            // Held in a local so the check after the await looks at this load's token, not at
            // whatever _loading holds by then.
            var loading = _loading = new PrivateCancellationToken();
            SetLoading(true);
            IChartSourceData page = await LoadRangeAsync(from, to, isHistory, loading.PublicToken);
            // A cancelled load leaves the data, the flags and the loading state alone; the load
            // that cancelled it sets them when it ends.
            if (loading.IsCanceled)
            {
                return;
            }

            int added;
            bool errorHandled;
            lock (_sync)
            {
                added = isHistory ? _data.InsertRange(page) : _data.AddRange(page);
                // An empty page means the server returned nothing for the range, which stops
                // further history loads.
                HasMoreHistory = page.Count > 0;
                IsInitialLoaded = true;
                // Taken before Error is updated. It is true only when the previous load left the
                // data empty and the data is now non-empty.
                errorHandled = Error != null && _data.Count > 0;
                Error = _data.Count > 0 ? (ChartSourceErrorType?)null : ChartSourceErrorType.Unknown;
            }

            SetLoading(false);
            if (isHistory)
            {
                HistoryLoaded?.Invoke(added);
            }
            else
            {
                InitialLoaded?.Invoke();
            }

            if (errorHandled)
            {
                ErrorHandled?.Invoke();
            }
        }

        private async Task<IChartSourceData> LoadRangeAsync(DateTime from, DateTime to, bool isHistory, IPublicCancellationToken cancellationToken)
        {
            if (_ticksProvider == null)
            {
                // The count covers the range in whole periods, plus one bar for the initial load.
                // For a one-hour range and a 15-minute period, 60 / 15 = 4, so the initial load
                // asks for 5 bars and a history load for 4. History requests end at `to`, while
                // the initial request passes no end.
                int count = (int)Math.Ceiling((to - from).TotalMinutes / PeriodMinutes) + (isHistory ? 0 : 1);
                IReadOnlyList<TrendBar> bars = await _trendBarSource.GetTrendBarsAsync(SymbolName, PeriodMinutes, count, cancellationToken, isHistory ? to : (DateTime?)null);
                return NewData(bars, null);
            }

            // Continuations run asynchronously, so the rest of this load does not run inside the
            // provider's Loaded handler.
            var loaded = new TaskCompletionSource<ITickData[]>(TaskCreationOptions.RunContinuationsAsynchronously);
            Action<IHistoricalTicksProvider, ITickData[], DateTime> onLoaded = (provider, ticks, date) => loaded.TrySetResult(ticks);
            _ticksProvider.Loaded += onLoaded;
            // Cancelling completes the wait with no ticks, so a stopped request does not leave the
            // load waiting indefinitely.
            using (cancellationToken.Register(() => loaded.TrySetResult(Array.Empty<ITickData>())))
            {
                _ticksProvider.GetTickData(new LoadTickDataTask(SymbolName, QuoteType.Bid, from, to));
                ITickData[] ticks = await loaded.Task;
                // The handler is removed once the wait ends, whether by data or by cancellation,
                // so handlers do not pile up on the provider across loads.
                _ticksProvider.Loaded -= onLoaded;
                return NewData(null, ticks);
            }
        }

        private void OnQuotesChanged(string symbolName)
        {
            // Quotes of other symbols, and changes for which no quote can be read, are ignored.
            if (symbolName != SymbolName || !_quoteSource.TryGetQuotes(symbolName, out Quote bid, out _))
            {
                return;
            }

            DateTime now = _localTimeService.UtcNow;
            double price = (double)bid.Price;
            int index;
            bool isNew;
            lock (_sync)
            {
                if (!IsInitialLoaded)
                {
                    return;
                }

                // Index of the newest item; -1 when the data is empty.
                int last = _data.Count - 1;
                if (_data is TicksSourceData ticks)
                {
                    // A tick is a move of the bid, as the server keeps them: the bid the last tick (a loaded one, say) holds is none.
                    isNew = (last < 0 || (decimal)ticks.Items[last].Price != bid.Price) && _data.AddRange(NewData(null, new ITickData[] { new Tick(now, price) })) > 0;
                }
                else if (last >= 0 && now < _data.GetOpenTimeByIndex(last).DateTime.AddMinutes(PeriodMinutes))
                {
                    // The bid falls within the last bar's period, so that bar is replaced by a
                    // copy. The copy's high and low take in the price, its close is the price and
                    // its volume grows by one. The data is cut to all but the last bar, and the
                    // copy is appended.
                    TrendBar bar = ((TrendBarsSourceData)_data).Items[last];
                    _data = _data.GetRange(0, last);
                    _data.AddRange(NewData(new[] { new TrendBar(bar.OpenTime, bar.Open, Math.Max(bar.High, price), Math.Min(bar.Low, price), price, bar.Volume + 1) }, null));
                    isNew = false;
                }
                else
                {
                    // Otherwise a new bar opens at now rounded down to a whole period: with a
                    // 5-minute period, a bid at 10:07:30 UTC opens a bar at 10:05:00. isNew is
                    // false if AddRange took nothing.
                    long periodTicks = TimeSpan.FromMinutes(PeriodMinutes).Ticks;
                    var openTime = new DateTimeKey(new DateTime(now.Ticks / periodTicks * periodTicks, DateTimeKind.Utc));
                    isNew = _data.AddRange(NewData(new[] { new TrendBar(openTime, price, price, price, price, 1) }, null)) > 0;
                }

                index = _data.Count - 1;
            }

            // Raised outside the lock. For a tick bid that did not move, it carries the last index
            // with false.
            LiveDataUpdated?.Invoke(index, isNew);
        }

        private void SetLoading(bool isLoading)
        {
            if (_isLoading != isLoading)
            {
                _isLoading = isLoading;
                IsLoadingChanged?.Invoke();
            }
        }

        private IChartSourceData NewData(IEnumerable<TrendBar> bars, IEnumerable<ITickData> ticks)
        {
            // Only the presence of a ticks provider decides the data kind, which is what lets
            // InvokeCommand cast any data that is not trend bars to TicksSourceData.
            return _ticksProvider == null ? new TrendBarsSourceData(bars) : (IChartSourceData)new TicksSourceData(ticks);
        }
    }
}
