/*
 * Contract for handling an alarm delivered as an Android Intent.
 */
using Android.Content;
using Mobile.Droid.miriNex.Views.Main;

namespace Mobile.Droid.miriNex.Infrastructure.App.KeepAlive.Alarm
{
    public interface IAlarmHandler
    {
        void Handle(Intent intent);
    }
}
