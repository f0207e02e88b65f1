// Stand-in for android.app.AlarmManager: sends the pending intent after the delay, on the main looper.
using System;
using Android.OS;

namespace Android.App
{
    public class AlarmManager : Java.Lang.Object
    {
        internal AlarmManager()
        {
        }

        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation)
        {
            var now = type == AlarmType.ElapsedRealtime || type == AlarmType.ElapsedRealtimeWakeup
                ? SystemClock.ElapsedRealtime()
                : DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            // Each Set posts again, while Android first cancels an earlier alarm for the same
            // pending intent.
            Device.MainHandler.PostDelayed(operation.Send, Math.Max(0, triggerAtMillis - now));
        }

        public void Cancel(PendingIntent operation) => Device.MainHandler.RemoveCallbacks(operation.Send);
    }
}
