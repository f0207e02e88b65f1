using System.ComponentModel;

namespace Mobile.ViewModels.Settings.Alerts
{
    /// <summary>
    /// An alert of the trading account that is sent by e-mail only.
    /// </summary>
    public interface IEmailAlertViewModel : INotifyPropertyChanged
    {
        string Title { get; }

        bool IsEmailNotificationsEnabled { get; set; }

        /// <summary>Whether the alert can be changed now.</summary>
        bool IsEnabled { get; }
    }
}
