/*
 * Converts between bar indexes, pixels and times on the chart's x axis. The pixel conversions use
 * only the transformation's coordinate and bar distance, and put each bar's centre half a bar
 * distance into its slot. The time conversions call the open-times delegate on each use, so they
 * always read the current bar list. They bridge times and pixels through a fractional index. User
 * times add the offset delegate's current value to the UTC open times.
 */
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Maps over the open times (UTC, ascending) of the loaded bars; times past either end are placed
    /// as if bars went on at the spacing of the two nearest ones.
    /// </summary>
    public sealed class DateTimeTransformationCalculator : IDateTimeTransformationCalculator
    {
        private readonly Func<IReadOnlyList<DateTime>> _openTimes;
        private readonly Func<TimeSpan> _userTimeOffset;

        public DateTimeTransformationCalculator(Func<IReadOnlyList<DateTime>> openTimes, Func<TimeSpan> userTimeOffset)
        {
            _openTimes = openTimes;
            _userTimeOffset = userTimeOffset;
        }

        public double GetPixelByIndex(IDateTimeTransformation transformation, double index)
        {
            var zoom = transformation.ZoomParameters;
            // Index 3, bar distance 10 and absolute pixel 25 give 30 - 25 + 5 = 10.
            return index * zoom.BarDistance - transformation.XCoordinate.GetAbsolutePixel(zoom) + zoom.BarDistance / 2;
        }

        public double GetIndexByPixel(IDateTimeTransformation transformation, double pixel)
        {
            var zoom = transformation.ZoomParameters;
            // Exact inverse of GetPixelByIndex: pixel 10 with the same values gives (10 + 25 - 5)
            // / 10 = 3.
            return (pixel + transformation.XCoordinate.GetAbsolutePixel(zoom) - zoom.BarDistance / 2) / zoom.BarDistance;
        }

        public double GetPixelDistanceFromIndexDistance(IDateTimeTransformation transformation, double indexDistance)
        {
            return indexDistance * transformation.ZoomParameters.BarDistance;
        }

        public double GetPixelByDateTime(IDateTimeTransformation transformation, DateTime time)
        {
            // The index may be fractional, negative or past the last bar, so the pixel can fall
            // off screen.
            return GetPixelByIndex(transformation, GetIndexByTime(_openTimes(), time));
        }

        public double? GetAbsolutePixelByDateTime(IDateTimeTransformation transformation, DateTime time)
        {
            var times = _openTimes();
            // Unlike GetPixelByDateTime, times before the first bar, or any time when no bars are
            // loaded, give null; times after the last bar are still extrapolated.
            if (times.Count == 0 || time < times[0])
            {
                return null;
            }

            return GetPixelByIndex(transformation, GetIndexByTime(times, time));
        }

        public DateTime GetUserDateTimeByIndex(int index) => GetTimeByIndex(_openTimes(), index) + _userTimeOffset();

        public DateTime UtcToUserTime(DateTime utcTime) => utcTime + _userTimeOffset();

        public TimeSpan UserTimeOffset() => _userTimeOffset();

        public DateTime StartDate(IDateTimeTransformation transformation)
        {
            // A negative start index is raised to 0, so the start date is never before the first
            // bar's open time.
            return GetTimeByIndex(_openTimes(), Math.Max(0, transformation.XCoordinate.Index));
        }

        /// <summary>
        /// Open time of the last loaded bar, the latest one that can be visible.
        /// </summary>
        public DateTime EndDate(IDateTimeTransformation transformation)
        {
            var times = _openTimes();
            // The transformation's record count is preferred over the list length; with a count of
            // 0 the list length is used.
            var lastIndex = (transformation.RecordCount > 0 ? transformation.RecordCount : times.Count) - 1;
            // When the coordinate lies past the last bar, its index is used instead and the time
            // is extrapolated.
            return GetTimeByIndex(times, Math.Max(lastIndex, transformation.XCoordinate.Index));
        }

        private static DateTime GetTimeByIndex(IReadOnlyList<DateTime> times, int index)
        {
            if (times.Count == 0)
            {
                // With no bars every index maps to default(DateTime).
                return default;
            }

            if (index >= 0 && index < times.Count)
            {
                return times[index];
            }

            // The step comes from the last two bars and is used at both ends; with one bar it is
            // zero, so every out-of-range index gives that bar's time.
            var step = times.Count > 1 ? times[times.Count - 1] - times[times.Count - 2] : TimeSpan.Zero;
            // Bars at 10:00, 10:05 and 10:10: index 5 gives 10:10 + 3 × 5 min = 10:25, and index
            // -2 gives 10:00 - 10 min = 09:50.
            return index < 0 ? times[0] + TimeSpan.FromTicks(step.Ticks * index) : times[times.Count - 1] + TimeSpan.FromTicks(step.Ticks * (index - times.Count + 1));
        }

        private static double GetIndexByTime(IReadOnlyList<DateTime> times, DateTime time)
        {
            if (times.Count == 0)
            {
                // With fewer than two bars there is no spacing to measure, so every time maps to
                // index 0.
                return 0;
            }

            if (times.Count == 1)
            {
                return 0;
            }

            if (time <= times[0])
            {
                // Before the first bar the spacing of the first two bars is used: bars at 10:00
                // and 10:05 place 09:50 at index -2.
                return -(times[0] - time).Ticks / (double)(times[1] - times[0]).Ticks;
            }

            var lastIndex = times.Count - 1;
            if (time >= times[lastIndex])
            {
                var step = (times[lastIndex] - times[lastIndex - 1]).Ticks;
                // After the last bar the last spacing is used, and a zero step pins the time to
                // the last index.
                return lastIndex + (step == 0 ? 0 : (time - times[lastIndex]).Ticks / (double)step);
            }

            var low = 0;
            var high = lastIndex;
            // Binary search that keeps times[low] <= time < times[high] and stops when the two are
            // adjacent.
            while (high - low > 1)
            {
                var middle = (low + high) / 2;
                if (times[middle] <= time)
                {
                    low = middle;
                }
                else
                {
                    high = middle;
                }
            }

            var span = (times[high] - times[low]).Ticks;
            // Interpolates linearly between the two bracketing bars: 10:02 between 10:00 (index 4)
            // and 10:05 gives 4.4; equal times give low.
            return low + (span == 0 ? 0 : (time - times[low]).Ticks / (double)span);
        }
    }
}
