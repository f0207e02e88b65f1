using System;
using Android.Views;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Runs the bound command on a click and keeps the view enabled while it can execute.
    /// </summary>
    public class ClickAndEnabilityBinding : EnabilityFromCommandExecutabilityBinding
    {
        private readonly View _view;

        public ClickAndEnabilityBinding(View view) : base(view)
        {
            _view = view;
            _view.Click += OnClick;
        }

        private void OnClick(object sender, EventArgs e)
        {
            IMobileCommand command = Command;
            if (command != null && command.CanExecute())
            {
                command.Execute();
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
