// Stand-in for android.view.ScaleGestureDetector.

namespace Android.Views
{
    public class ScaleGestureDetector : Java.Lang.Object
    {
    }
}
