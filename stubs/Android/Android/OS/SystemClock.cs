// Stand-in for android.os.SystemClock.
using System;

namespace Android.OS
{
    public static class SystemClock
    {
        public static long ElapsedRealtime() => Environment.TickCount64;

        public static long UptimeMillis() => Environment.TickCount64;
    }
}
