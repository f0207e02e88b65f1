/*
 * One-way binding that writes the bound int straight into the ProgressBar's Progress, which
 * Android keeps within the bar's own range.
 */
using Android.Widget;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    public class ProgressBarValueBinding : MvxAndroidTargetBinding<ProgressBar, int>
    {
        public ProgressBarValueBinding(ProgressBar progressBar) : base(progressBar)
        {
        }

        protected override void SetValueImpl(ProgressBar target, int value)
        {
            target.Progress = value;
        }
    }
}
