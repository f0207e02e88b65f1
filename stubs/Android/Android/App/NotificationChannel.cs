// Stand-in for android.app.NotificationChannel.

namespace Android.App
{
    public sealed class NotificationChannel : Java.Lang.Object
    {
    }
}
