/*
 * Dependency-container export that builds one trading-session value source per symbol. The same
 * clock service and calculator are passed to each source it creates. Each created source
 * subscribes to events in its constructor, so the caller owns it and must dispose it to
 * unsubscribe.
 */
using Common.Domain.Time;
using Common.Domain.ValueSources;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.TradingSessions
{
    [Export(typeof(ISymbolTradingSessionValueSourceFactory))]
    public sealed class SymbolTradingSessionValueSourceFactory : ISymbolTradingSessionValueSourceFactory
    {
        private readonly IActiveStateClockService _clockService;
        private readonly ITradingSessionsCalculator _obsoleteTradingSessionsCalculator;

        public SymbolTradingSessionValueSourceFactory(IActiveStateClockService clockService,
            ITradingSessionsCalculator obsoleteTradingSessionsCalculator)
        {
            _clockService = clockService;
            _obsoleteTradingSessionsCalculator = obsoleteTradingSessionsCalculator;
        }

        /// <summary>
        /// Each call returns a new, separately subscribed source, even for the same symbol.
        /// </summary>
        public IValueSourcePerDependency<bool> CreateValueSource(ISymbol symbol)
        {
            return new SymbolTradingSessionsValueSource(symbol, _obsoleteTradingSessionsCalculator, _clockService);
        }
    }
}
