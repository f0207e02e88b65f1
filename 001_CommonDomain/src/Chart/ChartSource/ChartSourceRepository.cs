/*
 * Creates a chart source token for each chart of a symbol and period, and keeps the live tokens in
 * a list so all of a symbol's tokens can be reloaded together. Each token gets the repository's
 * Remove as its dispose callback, so disposing a token drops it from the list. The list is locked
 * around every add, snapshot and removal.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.ChartFrames;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Time;
using Common.Domain.TrendBars;
using Core.Container;
using Core.Container.Attributes;

namespace Common.Domain.Chart.ChartSource
{
    /// <summary>
    /// Makes the chart's data of a symbol and period from the server: trend bars for time frames, ticks for tick, Renko and
    /// range frames, each following the symbol's bid (<see cref="ChartSourceToken"/>).
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IChartSourceRepository))]
    public sealed class ChartSourceRepository : IChartSourceRepository
    {
        private readonly ITrendBarSource _trendBarSource;
        private readonly IFactory<IHistoricalTicksProvider> _ticksProviderFactory;
        private readonly ISymbolQuoteSource _quoteSource;
        private readonly ITimeFramePeriodsService _periodsService;
        private readonly ILocalTimeService _localTimeService;
        private readonly List<ChartSourceToken> _tokens = new List<ChartSourceToken>();

        public ChartSourceRepository(ITrendBarSource trendBarSource, IFactory<IHistoricalTicksProvider> ticksProviderFactory, ISymbolQuoteSource quoteSource,
                                     ITimeFramePeriodsService periodsService, ILocalTimeService localTimeService)
        {
            _trendBarSource = trendBarSource;
            _ticksProviderFactory = ticksProviderFactory;
            _quoteSource = quoteSource;
            _periodsService = periodsService;
            _localTimeService = localTimeService;
        }

        public IChartSourceToken CreateToken(string symbolName, ChartFramePeriod framePeriod)
        {
            // Time and Heikin-Ashi frames are built from trend bars, so their tokens get no ticks
            // provider. Every other period type gets a new provider of its own.
            bool isTimeBased = framePeriod.Type == ChartFramePeriodType.TimeFrame || framePeriod.Type == ChartFramePeriodType.HeikinAshiFrame;
            var token = new ChartSourceToken(symbolName, framePeriod, _trendBarSource, isTimeBased ? null : _ticksProviderFactory.Create(), _quoteSource,
                                             _periodsService, _localTimeService, Remove);
            lock (_tokens)
            {
                _tokens.Add(token);
            }

            // The token is listed before its first load starts, so a ReloadAsync for the symbol
            // made meanwhile reaches it too.
            token.Reload();
            return token;
        }

        /// <summary>
        /// Loads the data of every token of the symbol anew.
        /// </summary>
        public void ReloadAsync(string symbolName)
        {
            ChartSourceToken[] tokens;
            lock (_tokens)
            {
                // Copies the matching tokens under the lock and reloads them outside it. This way
                // loading never starts while the list is held, and a token removed during the loop
                // does not change the array being walked.
                tokens = _tokens.Where(t => t.SymbolName == symbolName).ToArray();
            }

            foreach (ChartSourceToken token in tokens)
            {
                token.Reload();
            }
        }

        private void Remove(ChartSourceToken token)
        {
            lock (_tokens)
            {
                _tokens.Remove(token);
            }
        }
    }
}
