// Stand-in for android.view.animation.AccelerateDecelerateInterpolator.
using System;

namespace Android.Views.Animations
{
    public class AccelerateDecelerateInterpolator : Java.Lang.Object, IInterpolator
    {
        public float GetInterpolation(float input) => (float)(Math.Cos((input + 1) * Math.PI) / 2.0 + 0.5);
    }
}
