// Stand-in for android.widget.Toast.

namespace Android.Widget
{
    public class Toast : Java.Lang.Object
    {
    }
}
