namespace Mobile.Infrastructure.Notifications
{
    public interface INotificationIdGenerator
    {
        /// <summary>A new id, so a notification does not replace the one shown before.</summary>
        int GenerateNotificationId();
    }
}
