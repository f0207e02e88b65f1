// Stand-in for android.view.animation.Interpolator.
using Android.Runtime;

namespace Android.Views.Animations
{
    public interface IInterpolator : IJavaObject
    {
        float GetInterpolation(float input);
    }
}
