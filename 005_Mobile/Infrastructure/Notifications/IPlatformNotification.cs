namespace Mobile.Infrastructure.Notifications
{
    /// <summary>
    /// A notification for the system tray, with up to two action buttons.
    /// </summary>
    public interface IPlatformNotification
    {
        string Title { get; }

        string Subtitle { get; }

        string Body { get; }

        string ImageUrl { get; }

        string DefaultLink { get; }

        string FirstActionTitle { get; }

        string FirstActionLink { get; }

        string SecondActionTitle { get; }

        string SecondActionLink { get; }

        bool IsSoundRequired { get; }

        bool IsVibrationRequired { get; }
    }
}
