// Stand-in for android.view.ViewPropertyAnimator.

namespace Android.Views
{
    public class ViewPropertyAnimator : Java.Lang.Object
    {
    }
}
