// Stand-in for android.content.IntentFilter.

namespace Android.Content
{
    public class IntentFilter : Java.Lang.Object
    {
    }
}
