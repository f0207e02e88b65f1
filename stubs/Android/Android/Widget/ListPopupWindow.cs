// Stand-in for android.widget.ListPopupWindow.

namespace Android.Widget
{
    public class ListPopupWindow : Java.Lang.Object
    {
    }
}
