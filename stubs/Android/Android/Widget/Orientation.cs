// Stand-in for the android.widget.LinearLayout orientations.
namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1
    }
}
