// Stand-in for android.view.animation.Animation.

namespace Android.Views.Animations
{
    public abstract class Animation : Java.Lang.Object
    {
    }
}
