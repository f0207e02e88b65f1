using Mobile.ViewModels.Base;
using Mobile.ViewModels.Settings.Alerts;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    /// <summary>
    /// An alert of the trading account with a push switch and an e-mail switch; e-mail follows push:
    /// it can be switched only while push is on and goes off with it.
    /// </summary>
    public class EmailAlertViewModel : ViewModelBase, IPushAndEmailAlertViewModel
    {
        private bool _isPushNotificationsEnabled;
        private bool _isEmailNotificationsEnabled;
        private bool _isEnabled = true;

        public EmailAlertViewModel(string title, bool isPushNotificationsEnabled, bool isEmailNotificationsEnabled)
        {
            Title = title;
            _isPushNotificationsEnabled = isPushNotificationsEnabled;
            _isEmailNotificationsEnabled = isPushNotificationsEnabled && isEmailNotificationsEnabled;
        }

        public string Title { get; }

        public bool IsPushNotificationsEnabled
        {
            get => _isPushNotificationsEnabled;
            set
            {
                if (!SetProperty(ref _isPushNotificationsEnabled, value))
                {
                    return;
                }

                if (!value)
                {
                    IsEmailNotificationsEnabled = false;
                }

                RaisePropertyChanged(nameof(IsEmailNotificationsEnabledChangeable));
            }
        }

        public bool IsEmailNotificationsEnabled
        {
            get => _isEmailNotificationsEnabled;
            set => SetProperty(ref _isEmailNotificationsEnabled, value && _isPushNotificationsEnabled);
        }

        public bool IsEmailNotificationsEnabledChangeable => IsEnabled && IsPushNotificationsEnabled;

        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                if (SetProperty(ref _isEnabled, value))
                {
                    RaisePropertyChanged(nameof(IsEmailNotificationsEnabledChangeable));
                }
            }
        }
    }
}
