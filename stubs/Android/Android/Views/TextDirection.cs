// Stand-in for the android.view.View TEXT_DIRECTION_* values.
namespace Android.Views
{
    public enum TextDirection
    {
        Inherit = 0,
        FirstStrong = 1,
        AnyRtl = 2,
        Ltr = 3,
        Rtl = 4,
        Locale = 5
    }
}
