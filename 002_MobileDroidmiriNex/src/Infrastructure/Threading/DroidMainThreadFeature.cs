namespace Mobile.Droid.miriNex.Infrastructure.Threading
{
    /// <summary>
    /// When on, the main thread is a looper thread of its own beside the UI thread.
    /// </summary>
    public static class DroidMainThreadFeature
    {
        public static bool IsOn => true;
    }
}
