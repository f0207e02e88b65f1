// Stand-in for android.content.ContentResolver.

namespace Android.Content
{
    public class ContentResolver : Java.Lang.Object
    {
    }
}
