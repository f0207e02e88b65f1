// Stand-in for android.os.SystemClock.
using System;

namespace Android.OS
{
    public static class SystemClock
    {
        public static long ElapsedRealtime() => System.Environment.TickCount64;
    }
}
