/*
 * Creates the app's single high-importance notification channel and returns its id. GetChannelId
 * registers the channel lazily, so callers need not call RegisterNotificationsChannel first.
 * Registration runs at most once per instance, and on devices below Android 8.0 nothing is
 * created.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Provider;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Infrastructure.Notifications
{
    internal class NotificationsDefaultChannelProvider : INotificationsDefaultChannelProvider
    {
        private const string MirinexDefaultNotificationsChannelId = "mirinex-alerts-notifications-channel";

        private bool _isRegistered;

        public string GetChannelId()
        {
            RegisterNotificationsChannel();

            return MirinexDefaultNotificationsChannelId;
        }

        public void RegisterNotificationsChannel()
        {
            if (_isRegistered)
            {
                return;
            }

            // The flag is set before the version check and before creation, so an instance never
            // attempts creation a second time, even if the first attempt was skipped or did not
            // finish.
            _isRegistered = true;

            if (Build.VERSION.SdkInt < BuildVersionCodes.O)
            {
                return;
            }

            var channel = new NotificationChannel(
                MirinexDefaultNotificationsChannelId,
                MobileStrings.NotificationsDefaultChannel_Title,
                NotificationImportance.High)
            {
                Description = MobileStrings.NotificationsDefaultChannel_Description
            };

            // The vibration and sound set on the channel apply to every notification posted to it
            // on Android 8.0 and later, whatever the individual builder requests.
            channel.EnableVibration(true);
            channel.SetSound(Settings.System.DefaultNotificationUri, null);

            (Application.Context.GetSystemService(Context.NotificationService) as NotificationManager)
                ?.CreateNotificationChannel(channel);
        }
    }
}
