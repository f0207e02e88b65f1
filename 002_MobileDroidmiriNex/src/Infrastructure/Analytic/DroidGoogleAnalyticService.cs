/*
 * Sends screen views and events to Google Analytics through one tracker, created on first use from
 * the build's tracking id and then reused by every later call.
 */
using Android.App;
using Android.Gms.Analytics;
using Android.Gms.Analytics.HitBuilders;
using Common.Domain.Application.Configuration;
using Mobile.Infrastructure.Analytic;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic
{
    public class DroidGoogleAnalyticService : IGoogleAnalyticService
    {
        private readonly IBuildConfiguration _buildConfiguration;
        private Tracker? _gaTracker;

        public DroidGoogleAnalyticService(IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
        }

        public void TrackScreen(string screenName)
        {
            var gaTracker = EnsureInitialized();
            // The screen name is set on the tracker itself, so it also applies to later hits from
            // this tracker until changed.
            gaTracker.SetScreenName(screenName);
            gaTracker.Send(new ScreenViewBuilder().Build());
        }

        public void TrackEvent(string eventAction, string eventCategory, string eventLabel)
        {
            var gaTracker = EnsureInitialized();
            var eventBuilder = new EventBuilder();
            eventBuilder.SetAction(eventAction);
            eventBuilder.SetCategory(eventCategory);
            eventBuilder.SetLabel(eventLabel);
            gaTracker.Send(eventBuilder.Build());
        }

        private Tracker EnsureInitialized()
        {
            if (_gaTracker != null)
            {
                return _gaTracker;
            }

            var analytics = GoogleAnalytics.GetInstance(Application.Context.ApplicationContext);
            // Hits are dispatched from local storage every 5 seconds.
            analytics.SetLocalDispatchPeriod(5);

            // Cached in the field so EnsureInitialized returns the same tracker afterwards.
            _gaTracker = analytics.NewTracker(_buildConfiguration.GATrackId);

            return _gaTracker;
        }
    }
}
