// Stand-in for android.animation.LayoutTransition: child changes are not animated here.
namespace Android.Animation
{
    public class LayoutTransition : Java.Lang.Object
    {
    }
}
