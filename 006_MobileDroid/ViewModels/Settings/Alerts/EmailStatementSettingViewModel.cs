/*
 * A bindable holder of two flags raised through SetProperty. Nothing here stores or sends them;
 * the owner listens to PropertyChanged and persists the e-mail flag.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Settings.Alerts;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    /// <summary>
    /// The e-mail statements of the trading account: a single e-mail switch.
    /// </summary>
    public class EmailStatementSettingViewModel : ViewModelBase, IEmailAlertViewModel
    {
        private bool _isEmailNotificationsEnabled;
        /// <summary>
        /// Starts false until the owner sets it from the e-mail confirmed flag.
        /// </summary>
        private bool _isEnabled;

        public EmailStatementSettingViewModel(string title, bool isEmailNotificationsEnabled)
        {
            Title = title;
            _isEmailNotificationsEnabled = isEmailNotificationsEnabled;
        }

        public string Title { get; }

        public bool IsEmailNotificationsEnabled
        {
            get => _isEmailNotificationsEnabled;
            set => SetProperty(ref _isEmailNotificationsEnabled, value);
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetProperty(ref _isEnabled, value);
        }
    }
}
