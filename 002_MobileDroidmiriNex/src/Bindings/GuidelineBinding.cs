using AndroidX.ConstraintLayout.Widget;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Moves a tutorial card's guideline by its animation file: with an animation the text starts
    /// below the animation's share of the card, without one the text takes the whole card.
    /// </summary>
    public class GuidelineBinding : MvxAndroidTargetBinding<Guideline, string>
    {
        private const float PercentWithAnimation = 0.4f;

        public GuidelineBinding(Guideline target) : base(target)
        {
        }

        protected override void SetValueImpl(Guideline target, string value)
        {
            target.SetGuidelinePercent(string.IsNullOrEmpty(value) ? 0f : PercentWithAnimation);
        }
    }
}
