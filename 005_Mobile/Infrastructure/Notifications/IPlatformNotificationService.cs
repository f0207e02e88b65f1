/*
 * Contract for showing a platform notification to the user.
 */
namespace Mobile.Infrastructure.Notifications
{
    public interface IPlatformNotificationService
    {
        void Show(IPlatformNotification notification);
    }
}
