// Stand-in for android.widget.Toast LENGTH_* values.

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }
}
