/*
 * Holds one process-wide Android Context, set by Initialize and read through Instance; it is null
 * until Initialize runs.
 */
using Android.Content;

namespace Mobile.Droid.miriNex.Infrastructure
{
    public static class ApplicationContext
    {
        public static Context Instance { get; private set; }

        public static void Initialize(Context applicationContext)
        {
            Instance = applicationContext;
        }
    }
}
