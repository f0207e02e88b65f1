/*
 * Schedules a single broadcast to AlarmReceiver after a delay, using one pending intent built in
 * the constructor; since each call passes that same pending intent, setting a new alarm replaces
 * any earlier one still pending.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Application = Android.App.Application;

namespace Mobile.Droid.miriNex.Infrastructure.App.KeepAlive.Alarm
{
    public class SingularAlarmCreator : ISingularAlarmCreator
    {
        private readonly AlarmManager? _alarmManager;
        private readonly PendingIntent _pendingIntent;
        private readonly Context _context = Application.Context;

        public SingularAlarmCreator()
        {
            _alarmManager = (AlarmManager) _context.GetSystemService(Context.AlarmService);

            var alarmIntent = new Intent(_context, typeof(AlarmReceiver));
            _pendingIntent = PendingIntent.GetBroadcast(
                _context,
                0,
                alarmIntent,
                PendingIntentFlags.UpdateCurrent.WithImmutableFlag());
        }

        public void CreateAlarm(TimeSpan delay)
        {
            var delayMs = delay.TotalMilliseconds.TruncateToInt();
            _alarmManager?.Set(AlarmType.ElapsedRealtime,
                checked(SystemClock.ElapsedRealtime() + delayMs), _pendingIntent);
        }
    }
}
