using System;
using Mobile.Droid.miriNex.Views.Controls;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Two-way "InitialValue" binding of a numeric control: the source's value is written into the
    /// control when the binding starts (and when the source changes it), and each value the user
    /// types is handed back to the source.
    /// </summary>
    public class NumericControlInitialValueBinding : MvxAndroidTargetBinding<NumericControl, decimal?>
    {
        private readonly NumericControl _numericControl;

        public NumericControlInitialValueBinding(NumericControl numericControl) : base(numericControl)
        {
            _numericControl = numericControl;
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.TwoWay;

        public override void SubscribeToEvents()
        {
            _numericControl.ValueChanged += OnValueChanged;
        }

        protected override void SetValueImpl(NumericControl target, decimal? value)
        {
            target.Value = value;
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            FireValueChanged(_numericControl.Value);
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _numericControl.ValueChanged -= OnValueChanged;
            }

            base.Dispose(isDisposing);
        }
    }
}
