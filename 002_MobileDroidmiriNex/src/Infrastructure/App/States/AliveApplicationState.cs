/*
 * Marks the application as alive when the first activity is created; nothing in this class resets
 * it afterwards.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle;
using Mobile.Infrastructure.Application;

namespace Mobile.Droid.miriNex.Infrastructure.App.States
{
    public class AliveApplicationState : ApplicationStateBase, IAliveApplicationState
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AliveApplicationState));
        private readonly IActivitiesLifecycleEventsSource _activitiesLifecycleEventsSource;

        public AliveApplicationState(IActivitiesLifecycleEventsSource activitiesLifecycleEventsSource)
        {
            _activitiesLifecycleEventsSource = activitiesLifecycleEventsSource;
            _activitiesLifecycleEventsSource.ActivityCreated += OnActivityCreated;
        }

        private void OnActivityCreated(Android.App.Activity activity)
        {
            // Unsubscribing makes this a one-shot handler, so later activity creations leave the
            // state untouched.
            _activitiesLifecycleEventsSource.ActivityCreated -= OnActivityCreated;
            _logger.Info("AliveApplicationState Activated");
            IsActive = true;
        }
    }
}
