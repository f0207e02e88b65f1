/*
 * Exposes three Android Application members: the ContentResolver, and registration and removal of
 * an Application.IActivityLifecycleCallbacks listener.
 */
using Android.App;
using Android.Content;

namespace Mobile.Droid.miriNex.Infrastructure
{
    public interface IDroidApplication
    {
        ContentResolver ContentResolver { get; }
        void RegisterActivityLifecycleCallbacks(Application.IActivityLifecycleCallbacks listener);
        void UnregisterActivityLifecycleCallbacks(Application.IActivityLifecycleCallbacks listener);
    }
}
