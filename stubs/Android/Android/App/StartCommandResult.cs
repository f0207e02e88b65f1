// Stand-in for the android.app.Service START_* results.
namespace Android.App
{
    public enum StartCommandResult
    {
        StickyCompatibility = 0,
        Sticky = 1,
        NotSticky = 2,
        RedeliverIntent = 3
    }
}
