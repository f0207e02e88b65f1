// Stand-in for the android.widget.ListPopupWindow INPUT_METHOD_* modes.
namespace Android.Widget
{
    public enum ListPopupWindowInputMethodMode
    {
        FromFocusable = 0,
        Needed = 1,
        NotNeeded = 2
    }
}
