// Stand-in for androidx.core.app.NotificationCompat.

namespace AndroidX.Core.App
{
    public class NotificationCompat : Java.Lang.Object
    {
    }
}
