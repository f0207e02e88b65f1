/*
 * Opens the market link from the build configuration in whatever app handles it. It does nothing
 * when the link is missing, cannot be parsed or has no handler. A rating page request takes the
 * same path as a store request.
 */
using Android.App;
using Android.Content;
using Common.Domain.Application;
using Common.Domain.Application.Configuration;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public class DroidPlatformStoreService : IPlatformStoreService
    {
        private readonly IBuildConfiguration _buildConfiguration;

        public DroidPlatformStoreService(IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
        }

        public void TryGoToStore()
        {
            // A null MarketUrl fails the pattern, so there is simply no navigation.
            if (_buildConfiguration.MarketUrl is not { } url)
            {
                return;
            }

            var goToStoreUri = Android.Net.Uri.Parse(url);
            if (goToStoreUri is null)
            {
                return;
            }

            var goToStoreIntent = new Intent(Intent.ActionView, goToStoreUri);
            // NewTask is needed because the intent is started from the application context, not
            // from an activity.
            goToStoreIntent.SetFlags(ActivityFlags.NewTask);

            if (!CanStartActivity(goToStoreIntent))
            {
                return;
            }

            StartActivity(goToStoreIntent);
        }

        public void TryGoToApplicationRatingPage()
        {
            TryGoToStore();
        }

        private static bool CanStartActivity(Intent intent)
        {
            var manager = Application.Context.PackageManager;
            if (manager is null)
            {
                return false;
            }

            // At least one resolving activity means the intent can be started; a missing package
            // manager counts as no handler.
            return manager.QueryIntentActivities(intent, 0).Count > 0;
        }

        private static void StartActivity(Intent intent)
        {
            Application.Context.StartActivity(intent);
        }
    }
}
