// Stand-in for the android.view.View LAYOUT_DIRECTION_* values.
namespace Android.Views
{
    public enum LayoutDirection
    {
        Ltr = 0,
        Rtl = 1,
        Inherit = 2,
        Locale = 3
    }
}
