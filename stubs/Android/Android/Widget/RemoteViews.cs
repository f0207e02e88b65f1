// Stand-in for android.widget.RemoteViews.

namespace Android.Widget
{
    public class RemoteViews : Java.Lang.Object
    {
    }
}
