/*
 * Tracks registered dialogs until their results complete, so all of them can be dismissed at once.
 * The list is guarded by one lock because dialogs are added by callers and removed from
 * thread-pool continuations.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.ViewModels.ViewModels.ColorPicker
{
    public class DialogManager : IDialogManager
    {
        private readonly List<IDismissibleDialog> _openDialogs = new List<IDismissibleDialog>();
        private readonly object _sync = new object();

        public IDialogWithResult<TResult> Register<TResult>(IDialogWithResult<TResult> dialog)
            where TResult : DialogResult
        {
            lock (_sync)
            {
                _openDialogs.Add(dialog);
            }

            // When the dialog's result task completes, for any outcome, a continuation on the
            // default scheduler removes the dialog from the list. The entry is added before this
            // continuation is attached, so it exists when the removal runs.
            dialog.GetDialogResultAsync(PublicCancellationToken.None).ContinueWith(
                _ =>
                {
                    lock (_sync)
                    {
                        _openDialogs.Remove(dialog);
                    }
                },
                TaskScheduler.Default);
            return dialog;
        }

        public void DismissAll()
        {
            IDismissibleDialog[] dialogs;
            lock (_sync)
            {
                // Copying the list under the lock and dismissing outside it lets the removal
                // continuations take the lock without waiting on this loop, and the list may
                // change while the loop runs.
                dialogs = _openDialogs.ToArray();
            }

            foreach (IDismissibleDialog dialog in dialogs)
            {
                dialog.Dismiss();
            }
        }
    }
}
