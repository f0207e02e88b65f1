// Stand-in for android.content.ContentValues.

namespace Android.Content
{
    public sealed class ContentValues : Java.Lang.Object
    {
    }
}
