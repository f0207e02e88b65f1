/*
 * Two-way binding of a compound button's Checked state. MvvmCross calls SubscribeToEvents to start
 * reporting CheckedChange to the source through FireValueChanged, while SetValueImpl pushes source
 * values onto the button.
 */
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Two-way checked state of a check box, switch or radio button.
    /// </summary>
    public class MvxCompoundButtonCheckedTargetBinding2<TCompoundButton> : MvxAndroidTargetBinding<TCompoundButton, bool>
        where TCompoundButton : CompoundButton
    {
        private readonly TCompoundButton _button;
        /// <summary>
        /// Records whether CheckedChange was hooked, so Dispose removes the handler only if
        /// SubscribeToEvents ran.
        /// </summary>
        private bool _isSubscribed;

        public MvxCompoundButtonCheckedTargetBinding2(TCompoundButton button) : base(button)
        {
            _button = button;
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        public override void SubscribeToEvents()
        {
            _button.CheckedChange += OnCheckedChange;
            _isSubscribed = true;
        }

        protected override void SetValueImpl(TCompoundButton target, bool value)
        {
            // Only a real change is written. Android raises CheckedChange for it, and
            // FireValueChanged then reports the value just received back to the source.
            if (target.Checked != value)
            {
                target.Checked = value;
            }
        }

        private void OnCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            FireValueChanged(e.IsChecked);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _isSubscribed)
            {
                _button.CheckedChange -= OnCheckedChange;
                _isSubscribed = false;
            }

            base.Dispose(isDisposing);
        }
    }
}
