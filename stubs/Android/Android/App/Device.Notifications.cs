// The stand-in device's notifications: logged when posted; opening one sends its content intent.
using System.Collections.Generic;

namespace Android.App
{
    public static partial class Device
    {
        private static readonly Dictionary<int, Notification> _notifications = new Dictionary<int, Notification>();

        /// <summary>Opens the shown notification with this id, as tapping it in the shade does.</summary>
        public static bool OpenNotification(int id)
        {
            var opened = false;
            Invoke(() =>
            {
                if (_notifications.Remove(id, out var notification))
                {
                    opened = true;
                    notification.ContentIntent?.Send();
                }
            });
            return opened;
        }

        internal static void PostNotification(int id, Notification notification)
        {
            lock (_notifications)
            {
                _notifications[id] = notification;
            }

            Android.Util.Log.Info("Notification", $"#{id} {notification.Title}: {notification.Text}");
        }

        internal static void CancelNotification(int id)
        {
            lock (_notifications)
            {
                _notifications.Remove(id);
            }
        }
    }
}
