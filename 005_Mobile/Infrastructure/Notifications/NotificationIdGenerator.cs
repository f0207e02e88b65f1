/*
 * Hands out notification ids 1, 2, 3 and so on; Interlocked keeps them distinct across threads.
 */
using System.Threading;

namespace Mobile.Infrastructure.Notifications
{
    public class NotificationIdGenerator : INotificationIdGenerator
    {
        private int _lastId;

        public int GenerateNotificationId()
        {
            return Interlocked.Increment(ref _lastId);
        }
    }
}
