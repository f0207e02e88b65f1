/*
 * Completes a dialog's task with a fixed value when the Android dialog is cancelled, so cancelling
 * counts as pressing the button that value stands for.
 */
using System.Threading.Tasks;
using Android.Content;
using Java.Lang;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
    public class DialogInterfaceOnCancelListener<T> : Object, IDialogInterfaceOnCancelListener
    {
        private readonly T _buttonEquivalentOnCancel;
        private readonly TaskCompletionSource<T> _dialogTaskCompletionSource;

        public DialogInterfaceOnCancelListener(TaskCompletionSource<T> dialogTaskCompletionSource, T buttonEquivalentOnCancel)
        {
            _dialogTaskCompletionSource = dialogTaskCompletionSource;
            _buttonEquivalentOnCancel = buttonEquivalentOnCancel;
        }

        public void OnCancel(IDialogInterface dialog)
        {
            // TrySetResult leaves the task as it is if a button handler has already completed it.
            _dialogTaskCompletionSource.TrySetResult(_buttonEquivalentOnCancel);
        }
    }
}
