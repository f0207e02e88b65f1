/*
 * Contract for scheduling one alarm after a given TimeSpan delay.
 */
using System;

namespace Mobile.Droid.miriNex.Infrastructure.App.KeepAlive.Alarm
{
    public interface ISingularAlarmCreator
    {
        void CreateAlarm(TimeSpan delay);
    }
}
