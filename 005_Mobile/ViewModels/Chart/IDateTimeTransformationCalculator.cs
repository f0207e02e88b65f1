/*
 * Converts between bar indexes, times and horizontal pixels, and between UTC and the user's time.
 */
using System;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Turns bar indexes and bar times into horizontal pixels of the visible area and back.
    /// </summary>
    public interface IDateTimeTransformationCalculator
    {
        /// <summary>
        /// Indexes are doubles, so positions between two bars map to pixels too.
        /// </summary>
        double GetPixelByIndex(IDateTimeTransformation transformation, double index);

        double GetIndexByPixel(IDateTimeTransformation transformation, double pixel);

        /// <summary>
        /// Converts a span of bars into a span of pixels, not a position.
        /// </summary>
        double GetPixelDistanceFromIndexDistance(IDateTimeTransformation transformation, double indexDistance);

        double GetPixelByDateTime(IDateTimeTransformation transformation, DateTime time);

        /// <summary>
        /// Unlike GetPixelByDateTime, the result is nullable, so a time can yield no pixel.
        /// </summary>
        double? GetAbsolutePixelByDateTime(IDateTimeTransformation transformation, DateTime time);

        DateTime GetUserDateTimeByIndex(int index);

        DateTime UtcToUserTime(DateTime utcTime);

        TimeSpan UserTimeOffset();

        DateTime StartDate(IDateTimeTransformation transformation);

        DateTime EndDate(IDateTimeTransformation transformation);
    }
}
