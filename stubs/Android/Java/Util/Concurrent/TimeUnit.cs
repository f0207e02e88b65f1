// Stand-in for java.util.concurrent.TimeUnit.
using System;

namespace Java.Util.Concurrent
{
    public sealed class TimeUnit : Java.Lang.Object
    {
        private readonly long _millis;

        private TimeUnit(long millis)
        {
            _millis = millis;
        }

        public static TimeUnit Milliseconds { get; } = new TimeUnit(1);

        public static TimeUnit Seconds { get; } = new TimeUnit(1000);

        public static TimeUnit Minutes { get; } = new TimeUnit(60000);

        /// <summary>
        /// Overflow throws here, while Java's toMillis saturates at Long.MAX_VALUE.
        /// </summary>
        public long ToMillis(long duration) => checked(duration * _millis);
    }
}
