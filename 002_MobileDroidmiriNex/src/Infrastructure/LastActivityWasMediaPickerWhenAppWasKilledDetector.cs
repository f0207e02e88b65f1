/*
 * Detects whether a media picker activity is created before the main activity, by watching
 * activity-creation events from app start. Value turns true on such a creation and is never reset.
 */
using Android.App;

using Mobile.Droid.miriNex.Infrastructure.ActivityLifecycle;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.Droid.Infrastructure.Bootstrapper;

using Plugin.Media;

namespace Mobile.Droid.miriNex.Infrastructure
{
    public class LastActivityWasMediaPickerWhenAppWasKilledDetector : ILastActivityWasMediaPickerWhenAppWasKilledDetector
    {
        private readonly IActivitiesLifecycleEventsSource _activitiesLifecycleEventsSource;

        public LastActivityWasMediaPickerWhenAppWasKilledDetector(IActivitiesLifecycleEventsSource activitiesLifecycleEventsSource)
        {
            _activitiesLifecycleEventsSource = activitiesLifecycleEventsSource;
            
            // Subscribes in the constructor, so an instance only sees activities created after it
            // exists.
            _activitiesLifecycleEventsSource.ActivityCreated += OnActivityCreated;
        }

        public bool Value { get; private set; }

        private void OnActivityCreated(Activity activity)
        {
            if (activity is MainActivity)
            {
                // Once MainActivity is created the detector unsubscribes, which freezes Value;
                // later picker launches cannot change it.
                _activitiesLifecycleEventsSource.ActivityCreated -= OnActivityCreated;
            }
            else if (activity is MediaPickerActivity)
            {
                Value = true;
            }
        }
    }
}
