/*
 * Tracks which main activity is current, clears it only when that same activity is destroyed, and
 * raises Changed after each real change of reference.
 */
using System;
using Mobile.Droid.miriNex.Infrastructure.App;
using Activity = global::Mobile.Droid.miriNex.Views.Main.MainActivity;

namespace Mobile.Droid.miriNex.Services.MainActivity
{
    /// <summary>
    /// Holds the main activity set on the UI thread; the main thread reads the latest one.
    /// </summary>
    public class MainActivityProvider : IUIThreadMainActivityProvider, IMainThreadMainActivityProvider
    {
        private volatile Activity _mainActivity;

        public Activity MainActivity => _mainActivity;

        public event Action Changed;

        public void SetActivity(Activity mainActivity)
        {
            // Setting the same activity again does nothing, so Changed is not raised twice for one
            // activity.
            if (ReferenceEquals(_mainActivity, mainActivity))
            {
                return;
            }

            _mainActivity = mainActivity;
            Changed?.Invoke();
        }

        public void OnActivityDestroyed(Activity mainActivity)
        {
            // Only the activity currently held is cleared. A late destroy of an older activity
            // that a newer one has already replaced leaves the newer one in place.
            if (!ReferenceEquals(_mainActivity, mainActivity))
            {
                return;
            }

            _mainActivity = null;
            Changed?.Invoke();
        }
    }
}
