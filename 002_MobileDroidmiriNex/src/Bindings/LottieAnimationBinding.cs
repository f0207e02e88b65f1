using Com.Airbnb.Lottie;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Plays the animation asset named by the bound value; no name stops the animation.
    /// </summary>
    public class LottieAnimationBinding : MvxAndroidTargetBinding<LottieAnimationView, string>
    {
        public LottieAnimationBinding(LottieAnimationView view) : base(view)
        {
        }

        protected override void SetValueImpl(LottieAnimationView target, string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                target.CancelAnimation();
                return;
            }

            target.SetAnimation(value);
            target.PlayAnimation();
        }
    }
}
