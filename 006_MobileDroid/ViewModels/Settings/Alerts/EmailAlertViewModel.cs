using Mobile.ViewModels.Base;
using Mobile.ViewModels.Settings.Alerts;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    /// <summary>
    /// An alert of the trading account with a push switch and an e-mail switch; each can be locked on
    /// its own (e-mail, say, until the user's address is confirmed).
    /// </summary>
    public class EmailAlertViewModel : ViewModelBase, IPushAndEmailAlertViewModel
    {
        private bool _isPushNotificationsEnabled;
        private bool _isEmailNotificationsEnabled;
        private bool _isEmailNotificationsEnabledChangeable;
        private bool _isEnabled = true;

        public EmailAlertViewModel(string title, bool isPushNotificationsEnabled, bool isEmailNotificationsEnabled)
        {
            Title = title;
            _isPushNotificationsEnabled = isPushNotificationsEnabled;
            _isEmailNotificationsEnabled = isEmailNotificationsEnabled;
        }

        public string Title { get; }

        public bool IsPushNotificationsEnabled
        {
            get => _isPushNotificationsEnabled;
            set => SetProperty(ref _isPushNotificationsEnabled, value);
        }

        public bool IsEmailNotificationsEnabled
        {
            get => _isEmailNotificationsEnabled;
            set => SetProperty(ref _isEmailNotificationsEnabled, value);
        }

        public bool IsEmailNotificationsEnabledChangeable
        {
            get => _isEmailNotificationsEnabledChangeable;
            set => SetProperty(ref _isEmailNotificationsEnabledChangeable, value);
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetProperty(ref _isEnabled, value);
        }
    }
}
