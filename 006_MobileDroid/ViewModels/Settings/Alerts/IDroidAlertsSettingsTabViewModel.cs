using Mobile.ViewModels.Accounts.EmailConfirmation;
using Mobile.ViewModels.Settings;

namespace Mobile.Droid.ViewModels.Settings.Alerts
{
    /// <summary>
    /// The alerts tab of the settings: this device's notification settings and the alerts of the
    /// picked trading account.
    /// </summary>
    public interface IDroidAlertsSettingsTabViewModel : ISettingsTabViewModel
    {
        TradeAccountNotificationsSettingsViewModel CurrentTradeAccountNotificationsSettings { get; }

        DeviceCloudNotificationsSettingsViewModel DeviceCloudNotificationsSettings { get; }

        IEmailConfirmationViewModel EmailConfirmationViewModel { get; }

        /// <summary>The alerts can be set once a trading account is picked.</summary>
        bool IsEnabled { get; }

        string TabInfoMessage { get; }
    }
}
