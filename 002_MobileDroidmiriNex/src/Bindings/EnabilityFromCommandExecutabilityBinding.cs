/*
 * Mirrors a command's CanExecute into the view's Enabled flag. SetValueImpl moves the
 * CanExecuteChanged subscription from the old command to the new one and applies the current state
 * at once. Later change events reapply it through the same virtual Update, and subclasses override
 * Update to change how the state is shown and read the command through Command.
 */
using System;
using Android.Views;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Keeps the view enabled while the bound command can execute.
    /// </summary>
    public class EnabilityFromCommandExecutabilityBinding : MvxAndroidTargetBinding<View, IMobileCommand>
    {
        private readonly View _view;
        private IMobileCommand _command;

        public EnabilityFromCommandExecutabilityBinding(View view) : base(view)
        {
            _view = view;
        }

        protected IMobileCommand Command => _command;

        protected override void SetValueImpl(View target, IMobileCommand value)
        {
            // The previous command is unhooked first, so a replaced command's events no longer
            // drive this view.
            if (_command != null)
            {
                _command.CanExecuteChanged -= OnCanExecuteChanged;
            }

            _command = value;
            if (_command != null)
            {
                _command.CanExecuteChanged += OnCanExecuteChanged;
            }

            // A null value leaves the view disabled.
            Update(_view, _command != null && _command.CanExecute());
        }

        protected virtual void Update(View view, bool canExecute)
        {
            view.Enabled = canExecute;
        }

        private void OnCanExecuteChanged(object sender, EventArgs e)
        {
            Update(_view, _command != null && _command.CanExecute());
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing && _command != null)
            {
                _command.CanExecuteChanged -= OnCanExecuteChanged;
                _command = null;
            }

            base.Dispose(isDisposing);
        }
    }
}
