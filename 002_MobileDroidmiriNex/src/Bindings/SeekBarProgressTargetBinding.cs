/*
 * Two-way binding of a SeekBar's Progress. SetValueImpl moves the bar from the source, and
 * SubscribeToEvents hooks ProgressChanged so that drags by the user are reported back through
 * FireValueChanged.
 */
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.Target;
using SeekBar = Android.Widget.SeekBar;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Two-way: the view model's value moves the bar, and a drag by the user is written back.
    /// </summary>
    public class SeekBarProgressTargetBinding : MvxAndroidTargetBinding<SeekBar, int>
    {
        private readonly SeekBar _seekBar;

        public SeekBarProgressTargetBinding(SeekBar seekBar) : base(seekBar)
        {
            _seekBar = seekBar;
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        public override void SubscribeToEvents()
        {
            _seekBar.ProgressChanged += OnProgressChanged;
        }

        protected override void SetValueImpl(SeekBar target, int value)
        {
            target.Progress = value;
        }

        private void OnProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            // Programmatic changes, including those SetValueImpl makes, arrive with FromUser false
            // and are not sent back. Source updates therefore never echo to the source; only touch
            // and key moves do.
            if (e.FromUser)
            {
                FireValueChanged(e.Progress);
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _seekBar.ProgressChanged -= OnProgressChanged;
            }

            base.Dispose(isDisposing);
        }
    }
}
