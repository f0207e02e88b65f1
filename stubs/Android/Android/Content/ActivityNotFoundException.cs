// Stand-in for android.content.ActivityNotFoundException.

namespace Android.Content
{
    /// <summary>
    /// Only a parameterless constructor here, unlike Android's, which also takes a message.
    /// </summary>
    public class ActivityNotFoundException : Java.Lang.RuntimeException
    {
    }
}
