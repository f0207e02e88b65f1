/*
 * Fluent helpers that turn int or double counts into TimeSpans; for example, 90.Seconds() is 1:30.
 */
using System;

namespace Core.Framework.Extension.Extensions
{
    public static class NumberToTimeSpanExtensions
    {
        public static TimeSpan Milliseconds(this int value) => TimeSpan.FromMilliseconds(value);

        public static TimeSpan Seconds(this int value) => TimeSpan.FromSeconds(value);

        /// <summary>Same as <see cref="Seconds(int)"/>, for reading "1.Second()".</summary>
        public static TimeSpan Second(this int value) => TimeSpan.FromSeconds(value);

        /// <summary>
        /// Keeps fractions: 0.25.Seconds() gives 250 ms, while the int overload can only give whole
        /// seconds.
        /// </summary>
        public static TimeSpan Seconds(this double value) => TimeSpan.FromSeconds(value);

        public static TimeSpan Minutes(this int value) => TimeSpan.FromMinutes(value);

        /// <summary>Same as <see cref="Minutes"/>, for reading "15.Minute()".</summary>
        public static TimeSpan Minute(this int value) => TimeSpan.FromMinutes(value);
    }
}
