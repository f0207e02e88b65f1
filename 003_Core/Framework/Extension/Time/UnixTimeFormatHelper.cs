using System;

namespace Core.Framework.Extension.Time
{
    /// <summary>
    /// The bounds of times stored as Unix time (UTC).
    /// </summary>
    public static class UnixTimeFormatHelper
    {
        /// <summary>The Unix epoch, 1970-01-01 00:00 UTC.</summary>
        public static DateTime Min { get; } = DateTime.UnixEpoch;

        /// <summary>The latest time a Unix time stamp in milliseconds can hold (the end of year 9999, UTC).</summary>
        public static DateTime Max { get; } = DateTimeOffset.MaxValue.UtcDateTime;
    }
}
