/*
 * Builds the market hours card once, at construction. Each weekly trading interval is placed in
 * the current week and shown in the user's time zone, with flags for the open session and the next
 * one. Holidays are filtered and converted the same way. The current time comes from the server in
 * the symbol's schedule zone, and both the session flags and the holiday filter test against it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Symbols;
using Common.Domain.Symbols.TradingSessions;
using Common.Domain.Time;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>
    /// The symbol's weekly sessions and coming holidays in the user's time zone; the session open
    /// now is indicated and the next one marked.
    /// </summary>
    public sealed class SymbolOverviewMarketHoursCardViewModel : ViewModelBase, ISymbolOverviewMarketHoursCardViewModel
    {
        public SymbolOverviewMarketHoursCardViewModel(ISymbol symbol, ITradingSessionsService tradingSessionsService, IUserTimeService userTimeService)
        {
            // A user without a set time zone sees times in the device's local zone.
            TimeZoneInfo userZone = userTimeService.UserTimeZone ?? TimeZoneInfo.Local;
            // When no server time is given, the device's UTC clock is used with the schedule zone.
            DateTimeWithTimeZone now = userTimeService.GetServerNowInTimeZone(symbol.ScheduleTimeZone)
                ?? new DateTimeWithTimeZone(DateTime.UtcNow, symbol.ScheduleTimeZone);
            // Sessions are laid on the week that starts on the Sunday of now, which gives each one
            // a concrete date to convert.
            DateTimeWithTimeZone weekStart = now.GetStartOfTheWeek(DayOfWeek.Sunday);
            TradeSessions = (symbol.TradingIntervals ?? new ISymbolTradingInterval[0])
                .Select(interval =>
                {
                    IDateTimeWithTimeZoneInterval dates = interval.GetDateTimeInterval(weekStart);
                    return (ISymbolTradingIntervalViewModel)new SymbolTradingIntervalViewModel(
                        dates.StartTime.ToTimeZone(userZone).LocalDateTime,
                        dates.EndTime.ToTimeZone(userZone).LocalDateTime,
                        tradingSessionsService.IsCurrentTradingInterval(symbol, now, interval),
                        tradingSessionsService.IsNextTradingInterval(symbol, interval, now));
                })
                .ToArray();
            // Recurring holidays are always kept; a one-off holiday is dropped once its end is
            // before now.
            Holidays = (symbol.Holidays ?? new ISymbolHoliday[0])
                .Where(h => h.IsRecurring || h.EndTime >= now)
                .Select(h => (ISymbolHolidayViewModel)new SymbolHolidayViewModel(
                    h.Name,
                    h.StartTime.ToTimeZone(userZone).LocalDateTime,
                    h.EndTime.ToTimeZone(userZone).LocalDateTime,
                    h.TakesPlaceAt(now)))
                .ToArray();
        }

        public IReadOnlyList<ISymbolTradingIntervalViewModel> TradeSessions { get; }

        public IReadOnlyList<ISymbolHolidayViewModel> Holidays { get; }

        public bool HasHolidays => Holidays.Count > 0;

        public ISymbolFuturesSettingsValueViewModel LastTradeDate => null;

        public ISymbolFuturesSettingsValueViewModel ExpirationDate => null;
    }
}
