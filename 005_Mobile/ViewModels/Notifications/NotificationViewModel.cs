namespace Mobile.ViewModels.Notifications
{
    /// <summary>
    /// One message of the notification panel.
    /// </summary>
    public sealed class NotificationViewModel
    {
        public NotificationViewModel(string caption, string description)
        {
            Caption = caption;
            Description = description;
        }

        public string Caption { get; }

        public string Description { get; }
    }
}
