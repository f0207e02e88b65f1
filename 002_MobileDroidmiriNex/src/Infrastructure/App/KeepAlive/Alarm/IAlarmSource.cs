using System;
using Android.Content;
using Mobile.Droid.miriNex.Infrastructure.App.KeepAlive.Alarm.AlarmIntent;

namespace Mobile.Droid.miriNex.Infrastructure.App.KeepAlive.Alarm
{
    public interface IAlarmSource
    {
        event Action<Intent> Alarm;
    }
}
