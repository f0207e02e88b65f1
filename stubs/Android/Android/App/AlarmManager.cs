// Stand-in for android.app.AlarmManager.

namespace Android.App
{
    public class AlarmManager : Java.Lang.Object
    {
    }
}
