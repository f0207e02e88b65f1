namespace Mobile.ViewModels.Settings.Alerts
{
    /// <summary>
    /// An alert sent by push notification, by e-mail, or both.
    /// </summary>
    public interface IPushAndEmailAlertViewModel : IEmailAlertViewModel
    {
        bool IsPushNotificationsEnabled { get; set; }

        /// <summary>E-mail can be switched only while push is on.</summary>
        bool IsEmailNotificationsEnabledChangeable { get; }
    }
}
