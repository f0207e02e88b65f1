// Stand-in for android.view.animation.AnimationUtils.

namespace Android.Views.Animations
{
    public static class AnimationUtils
    {
    }
}
