/*
 * Resolves a symbol's holidays into concrete date-time intervals for a given UTC year and uses
 * them for three queries: whether a moment falls in a holiday, which holidays touch an interval,
 * and the leading holiday-free part of an interval. A recurring holiday is moved into the year
 * asked for, while a one-off holiday counts only in the years its own start or end falls in.
 * Interval queries split the work by the UTC years of their start and end, so a span crossing a
 * new year checks both years. The early exits in the loops rely on the holiday array being ordered
 * by start time.
 */
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Time;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.TradingSessions
{
    public static class SymbolHolidaysExtensions
    {
        /// <summary>
        /// The holiday is resolved for the UTC year of the moment, so a recurring holiday is tested
        /// against that year's occurrence only.
        /// </summary>
        public static bool TakesPlaceAt(this ISymbolHoliday holiday, DateTimeWithTimeZone dateTime)
        {
            var holidayInterval = holiday.GetHolidayIntervalInTargetDateTimeYear(dateTime.DateTimeInUtc.Year);
            return holidayInterval != null && holidayInterval.ContainsDateTime(dateTime);
        }

        /// <summary>
        /// Returns the first holiday, in array order, whose interval in the moment's year ends at
        /// or after the moment; failing that, the first holiday that resolves in the following
        /// year; otherwise null.
        /// </summary>
        public static IDateTimeWithTimeZoneInterval TryToGetNearestHolidayIntervalStartingFromDate(
            this ISymbolHoliday[] holidays, DateTimeWithTimeZone dateTime)
        {
            var targetYear = dateTime.DateTimeInUtc.Year;
            {
                // The lifted comparison on a null interval is false, so holidays absent from the
                // target year are skipped.
                var holidayIntervalForTheTargetYear = holidays
                    .Select(holiday => holiday.GetHolidayIntervalInTargetDateTimeYear(targetYear))
                    .FirstOrDefault(holidayInterval => holidayInterval?.EndTime >= dateTime);
                return holidayIntervalForTheTargetYear ??
                       holidays
                           .Select(holiday => holiday.GetHolidayIntervalInTargetDateTimeYear(targetYear + 1))
                           .FirstOrDefault(holidayInterval => holidayInterval != null);
            }
        }

        /// <summary>
        /// Collects holidays whose resolved interval intersects the given interval, checking the
        /// start year and, if different, the end year; the two passes are concatenated without
        /// de-duplication.
        /// </summary>
        public static List<ISymbolHoliday> GetHolidaysOnInterval(this ISymbolHoliday[] holidays,
            IDateTimeWithTimeZoneInterval interval)
        {
            var result = new List<ISymbolHoliday>();
            if (holidays.IsEmpty())
                return result;
            var startYear = interval.StartTime.DateTimeInUtc.Year;
            result.AddRange(holidays.GetHolidaysOnIntervalInsideTargetYear(interval, startYear));
            var endYear = interval.EndTime.DateTimeInUtc.Year;
            if (startYear != endYear)
            {
                result.AddRange(holidays.GetHolidaysOnIntervalInsideTargetYear(interval, endYear));
            }

            return result;
        }

        /// <summary>
        /// Skips holidays that end before the interval starts and adds those that intersect it;
        /// iteration stops at the first holiday whose own start is after the interval's end, which
        /// assumes ascending start order.
        /// </summary>
        private static IEnumerable<ISymbolHoliday> GetHolidaysOnIntervalInsideTargetYear(
            this IEnumerable<ISymbolHoliday> holidays,
            IDateTimeWithTimeZoneInterval interval, int targetYear)
        {
            var result = new List<ISymbolHoliday>();
            foreach (var holiday in holidays)
            {
                var holidayInterval = holiday.GetHolidayIntervalInTargetDateTimeYear(targetYear);
                if (holidayInterval == null || holidayInterval.EndTime < interval.StartTime)
                    continue;
                if (holidayInterval.Intersects(interval))
                    result.Add(holiday);
                if (holiday.StartTime > interval.EndTime)
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns the holiday-free part at the front of the interval, the whole interval when
        /// there are no holidays, or null when a holiday covers its start through its end.
        /// </summary>
        public static IDateTimeWithTimeZoneInterval TryToGetFreeFromHolidaysSubInterval(
            this ISymbolHoliday[] holidays, IDateTimeWithTimeZoneInterval interval)
        {
            if (holidays.IsEmpty())
                return interval;
            var startYear = interval.StartTime.DateTimeInUtc.Year;
            var freeFromHolidaysInsideStartYear =
                holidays.TryToGetFreeFromHolidaysSubIntervalInTargetYear(interval, startYear);
            if (freeFromHolidaysInsideStartYear == null)
                return null;
            // When holidays pushed the start into the next year, for example a span from late
            // December whose start is pushed into January, the result is checked again against
            // that year's holiday occurrences.
            var freeFromHolidaysStartTimeYear = freeFromHolidaysInsideStartYear.StartTime.DateTimeInUtc.Year;
            if (freeFromHolidaysStartTimeYear != startYear)
            {
                freeFromHolidaysInsideStartYear =
                    holidays.TryToGetFreeFromHolidaysSubIntervalInTargetYear(freeFromHolidaysInsideStartYear,
                        freeFromHolidaysStartTimeYear);
            }

            return freeFromHolidaysInsideStartYear;
        }

        /// <summary>
        /// Walks holidays in order, cutting the interval. With an interval from 10:00 to 18:00, a
        /// holiday from 12:00 to 14:00 gives 10:00 to 12:00. A holiday from 08:00 to 11:00 moves
        /// the start to 11:00 and the walk goes on. A holiday covering both 10:00 and 18:00 gives
        /// null.
        /// </summary>
        private static IDateTimeWithTimeZoneInterval TryToGetFreeFromHolidaysSubIntervalInTargetYear(
            this IEnumerable<ISymbolHoliday> holidays, IDateTimeWithTimeZoneInterval interval, int targetYear)
        {
            foreach (var holiday in holidays)
            {
                var holidayInterval = holiday.GetHolidayIntervalInTargetDateTimeYear(targetYear);
                if (holidayInterval == null || holidayInterval.EndTime < interval.StartTime)
                    continue;
                // Holidays are ordered, so once one starts after the interval ends none of the
                // rest can overlap it.
                if (holidayInterval.StartTime > interval.EndTime)
                    return interval;
                if (!holidayInterval.ContainsDateTime(interval.StartTime))
                    return interval.TrimEndTimeBy(holidayInterval.StartTime);
                if (holidayInterval.ContainsDateTime(interval.EndTime))
                    return null;
                // The holiday covers the start but not the end, so the free part can only begin
                // after the holiday ends.
                interval = interval.TrimStartTimeBy(holidayInterval.EndTime);
            }

            return interval;
        }

        /// <summary>
        /// A one-off holiday is returned unchanged as its own interval when its start or end UTC
        /// year matches; otherwise it has no occurrence in that year and null is returned.
        /// </summary>
        private static IDateTimeWithTimeZoneInterval GetHolidayIntervalInTargetDateTimeYear(
            this ISymbolHoliday holiday, int year)
        {
            if (holiday.IsRecurring)
                return holiday.ConvertRecurringHolidayDatesToDateTimeYear(year);
            return holiday.StartTime.DateTimeInUtc.Year == year || holiday.EndTime.DateTimeInUtc.Year == year
                ? holiday
                : null;
        }

        /// <summary>
        /// Moves both ends into the target year. If the moved start then lies after the moved end,
        /// the holiday wraps the new year. A late December to early January holiday asked for year
        /// Y becomes December of Y to January of Y+1.
        /// </summary>
        private static IDateTimeWithTimeZoneInterval ConvertRecurringHolidayDatesToDateTimeYear(
            this IDateTimeWithTimeZoneInterval holiday, int year)
        {
            var holidayStartWithTargetYear = holiday.StartTime.MoveToYear(year);
            var holidayEndWithTargetYear = holiday.EndTime.MoveToYear(year);
            if (holidayStartWithTargetYear > holidayEndWithTargetYear)
                holidayEndWithTargetYear = holidayEndWithTargetYear.MoveToYear(year + 1);
            return new DateTimeWithTimeZoneInterval(holidayStartWithTargetYear, holidayEndWithTargetYear);
        }
    }
}
