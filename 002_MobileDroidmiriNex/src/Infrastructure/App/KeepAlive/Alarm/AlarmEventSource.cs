/*
 * Bridges alarm delivery to listeners: each intent passed to Handle is forwarded unchanged to the
 * Alarm subscribers.
 */
using System;
using Android.Content;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Infrastructure.App.KeepAlive.Alarm
{
    public class AlarmEventSource : IAlarmSource, IAlarmHandler
    {
        public event Action<Intent> Alarm;

        public void Handle(Intent intent)
        {
            Alarm.Raise(intent);
        }
    }
}
