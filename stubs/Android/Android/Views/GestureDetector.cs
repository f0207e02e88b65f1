// Stand-in for android.view.GestureDetector.

namespace Android.Views
{
    public class GestureDetector : Java.Lang.Object
    {
    }
}
