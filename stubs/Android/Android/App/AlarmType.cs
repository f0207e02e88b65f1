// Stand-in for the android.app.AlarmManager alarm types.
namespace Android.App
{
    public enum AlarmType
    {
        RtcWakeup = 0,
        Rtc = 1,
        ElapsedRealtimeWakeup = 2,
        ElapsedRealtime = 3
    }
}
