// Stand-in for androidx.core.app.NotificationManagerCompat.
using Android.App;
using Android.Content;

namespace AndroidX.Core.App
{
    public sealed class NotificationManagerCompat : Java.Lang.Object
    {
        private static readonly NotificationManagerCompat _instance = new NotificationManagerCompat();

        private NotificationManagerCompat()
        {
        }

        /// <summary>
        /// The context is ignored and one shared instance is returned.
        /// </summary>
        public static NotificationManagerCompat From(Context context) => _instance;

        public void Notify(int id, Notification notification) => Device.PostNotification(id, notification);
    }
}
