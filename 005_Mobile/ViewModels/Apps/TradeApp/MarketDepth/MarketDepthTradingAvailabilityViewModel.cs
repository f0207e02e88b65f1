/*
 * Works out whether a symbol can trade now and, if not, when its next session opens. Refresh takes
 * the current time in the symbol's schedule zone and asks the sessions service. It then converts
 * the next start to the user's zone and announces all properties at once. Nothing here runs
 * Refresh on a timer, so the countdown changes only when Refresh is called again.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Symbols.TradingSessions;
using Common.Domain.Time;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    /// <summary>
    /// Whether the symbol's market is open; when closed, when the next session starts (in the
    /// user's zone) and how long until then.
    /// </summary>
    public sealed class MarketDepthTradingAvailabilityViewModel : ViewModelBase
    {
        private readonly ISymbol _symbol;
        private readonly ITradingSessionsService _tradingSessionsService;
        private readonly IUserTimeService _userTimeService;

        public MarketDepthTradingAvailabilityViewModel(ISymbol symbol, ITradingSessionsService tradingSessionsService, IUserTimeService userTimeService)
        {
            _symbol = symbol;
            _tradingSessionsService = tradingSessionsService;
            _userTimeService = userTimeService;
            // Called here so the first binding already has values.
            Refresh();
        }

        public bool IsTradingActive { get; private set; }

        public DateTime? StartTimeOfNextSession { get; private set; }

        public TimeSpan? TimeToNextOpenSession { get; private set; }

        public void Refresh()
        {
            // Falls back to the device's UTC clock when the service returns no server time.
            DateTimeWithTimeZone now = _userTimeService.GetServerNowInTimeZone(_symbol.ScheduleTimeZone)
                ?? new DateTimeWithTimeZone(DateTime.UtcNow, _symbol.ScheduleTimeZone);
            // Always-open markets skip the session lookup.
            IsTradingActive = _symbol.MarketIsAlwaysOpen || _tradingSessionsService.IsMarketOpen(_symbol, now);
            if (IsTradingActive)
            {
                StartTimeOfNextSession = null;
                TimeToNextOpenSession = null;
            }
            else
            {
                DateTimeWithTimeZone next = _tradingSessionsService.GetStartTimeOfNextSession(_symbol, now);
                // Uses the device's local zone when no user zone is set.
                StartTimeOfNextSession = next.ToTimeZone(_userTimeService.UserTimeZone ?? TimeZoneInfo.Local).LocalDateTime;
                TimeToNextOpenSession = _tradingSessionsService.GetTimeTillNextOpenSession(_symbol, now);
            }

            // An empty name announces that every property changed.
            RaisePropertyChanged(string.Empty);
        }
    }
}
