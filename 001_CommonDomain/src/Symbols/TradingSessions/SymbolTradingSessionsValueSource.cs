/*
 * Boolean value source telling whether a symbol's market is open now, computed through the trading
 * sessions calculator. It marks its value stale with the base Invalidate when the symbol is
 * updated or the calculator's readiness changes, and checks once per clock second for an
 * open/closed transition. Dispose removes the three subscriptions that the constructor adds.
 */
using Common.Domain.Listeners;
using Common.Domain.Time;
using Common.Domain.ValueSources;

namespace Common.Domain.Symbols.TradingSessions
{
    public sealed class SymbolTradingSessionsValueSource : ValueSourcePerDependency<bool>,
        ISecondPassedEventListener, IUpdatedEventListener
    {
        private readonly IActiveStateClockService _clockService;
        private readonly ISymbol _symbol;
        private readonly ITradingSessionsCalculator _tradingSessionsCalculator;

        public SymbolTradingSessionsValueSource(ISymbol symbol, ITradingSessionsCalculator tradingSessionsCalculator,
            IActiveStateClockService clockService)
        {
            _symbol = symbol;
            _symbol.UpdatedEvent.AddListener(this);

            _tradingSessionsCalculator = tradingSessionsCalculator;

            _clockService = clockService;
            _clockService.SecondPassedEvent.AddListener(this);

            _tradingSessionsCalculator.IsReadyChanged += Invalidate;
        }

        /// <summary>
        /// Recalculates every second and compares the result with the current Value, so Invalidate
        /// runs only when the open state actually flips.
        /// </summary>
        public void OnSecondPassed()
        {
            if (Value != CalculateValue())
                Invalidate();
        }

        public void OnUpdated()
        {
            Invalidate();
        }

        /// <summary>
        /// The calculator throws when not ready, so readiness is checked first and a not-ready
        /// calculator reads as closed.
        /// </summary>
        protected override bool CalculateValue()
        {
            if (!_tradingSessionsCalculator.IsReady)
                return false;
            return _tradingSessionsCalculator.IsMarketOpenNow(_symbol);
        }

        public override void Dispose()
        {
            _clockService.SecondPassedEvent.RemoveListener(this);
            _tradingSessionsCalculator.IsReadyChanged -= Invalidate;
            _symbol.UpdatedEvent.RemoveListener(this);
            base.Dispose();
        }
    }
}
