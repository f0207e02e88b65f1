// Stand-in for android.view.TouchDelegate.

namespace Android.Views
{
    public class TouchDelegate : Java.Lang.Object
    {
    }
}
