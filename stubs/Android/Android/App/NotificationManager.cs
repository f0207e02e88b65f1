// Stand-in for android.app.NotificationManager: keeps the channels and shows notifications through the device.
using System.Collections.Generic;

namespace Android.App
{
    public class NotificationManager : Java.Lang.Object
    {
        private readonly Dictionary<string, NotificationChannel> _channels = new Dictionary<string, NotificationChannel>();

        internal NotificationManager()
        {
        }

        /// <summary>
        /// Channels are stored but never read here. Unlike Android, a notification is posted
        /// whatever its channel or that channel's importance.
        /// </summary>
        public void CreateNotificationChannel(NotificationChannel channel) => _channels[channel.Id] = channel;

        public void Notify(int id, Notification notification) => Device.PostNotification(id, notification);

        public void Cancel(int id) => Device.CancelNotification(id);
    }
}
