/*
 * Turns taps on a view into runs of the bound command. The constructor hooks the view's Click
 * event, SetValueImpl only swaps the stored command, and OnClick reads whichever command is
 * current at the moment of the tap.
 */
using System;
using Android.Views;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Runs the bound command on a click when it can execute.
    /// </summary>
    public class ClickBinding : MvxAndroidTargetBinding<View, IMobileCommand>
    {
        private readonly View _view;
        private IMobileCommand _command;

        public ClickBinding(View view) : base(view)
        {
            _view = view;
            // The handler is hooked once here, not once per value, so a tap before any value is
            // set finds a null command and does nothing.
            _view.Click += OnClick;
        }

        protected override void SetValueImpl(View target, IMobileCommand value)
        {
            _command = value;
        }

        private void OnClick(object sender, EventArgs e)
        {
            if (_command != null && _command.CanExecute())
            {
                _command.Execute();
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _view.Click -= OnClick;
            }

            base.Dispose(isDisposing);
        }
    }
}
