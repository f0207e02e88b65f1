/*
 * Turns long clicks on a view into runs of the bound command. The handler is hooked once in the
 * constructor, and SetValueImpl only replaces the stored command.
 */
using Android.Views;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Runs the bound command on a long click when it can execute.
    /// </summary>
    public class MvxViewLongClickBinding : MvxAndroidTargetBinding<View, IMobileCommand>
    {
        private readonly View _view;
        private IMobileCommand _command;

        public MvxViewLongClickBinding(View view) : base(view)
        {
            _view = view;
            _view.LongClick += OnLongClick;
        }

        protected override void SetValueImpl(View target, IMobileCommand value)
        {
            _command = value;
        }

        private void OnLongClick(object sender, View.LongClickEventArgs e)
        {
            // Handled is true only when the command runs. A long click with no runnable command is
            // left unconsumed, so the view's other touch handling carries on.
            e.Handled = _command != null && _command.CanExecute();
            if (e.Handled)
            {
                _command.Execute();
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                _view.LongClick -= OnLongClick;
            }

            base.Dispose(isDisposing);
        }
    }
}
