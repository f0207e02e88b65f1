/*
 * Base for Android dialogs whose outcome is delivered as a task. Subclasses build their dialog on
 * the UI thread once the main activity is fetched, report a result through TrySetResultInUiThread,
 * and tear down in OnDismissInUiThread. Callers await GetDialogResultAsync. The task completes at
 * most once: either with the result a subclass sets, or as canceled when the dialog is dismissed,
 * cancelled by the user, or its token fires. Creation and Dismiss are both queued through the UI
 * thread dispatcher, and the token registration is disposed as soon as the task completes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Droid.ViewModels.ViewModels.ColorPicker;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
    public abstract class DroidDialogBase<TResult>: IDialogWithResult<TResult> where TResult: DialogResult
    {
        protected readonly IUIThreadDispatcher UIThreadDispatcher;
        private readonly IUIThreadMainActivityProvider _mainActivityProvider;
        /// <summary>
        /// Completes at most once, and later TrySet calls return false. So a dismissal that arrives
        /// after a real result leaves that result in place.
        /// </summary>
        private readonly TaskCompletionSource<TResult> _taskCompletionSource = new TaskCompletionSource<TResult>();
        /// <summary>
        /// Stays default unless a real token is passed; disposing a default registration does
        /// nothing, so TrySetResultInternal disposes it unconditionally.
        /// </summary>
        private CancellationTokenRegistration _cancellationTokenRegistration;

        /// <summary>
        /// Assigned on the UI thread in TryInitializeActivityInUiThread. If dismissal runs before
        /// that, it is still null and OnDismissInUiThread is skipped.
        /// </summary>
        protected Activity Activity;

        protected DroidDialogBase(IUIThreadMainActivityProvider mainActivityProvider, IUIThreadDispatcher uiThreadDispatcher)
        {
            _mainActivityProvider = mainActivityProvider;
            UIThreadDispatcher = uiThreadDispatcher;
        }

        public Task<TResult> GetDialogResultAsync(IPublicCancellationToken cancellationToken)
        {
            // PublicCancellationToken.None is not registered. Cancelling any other token calls
            // Dismiss, which in turn cancels the returned task.
            if (cancellationToken != PublicCancellationToken.None)
                _cancellationTokenRegistration = cancellationToken.Register(Dismiss);
            
            return _taskCompletionSource.Task;
        }

        public void Dismiss()
        {
            // Dismissal is queued rather than run inline, so Dismiss may be called from any
            // thread. Teardown and task cancellation happen later on the UI thread.
            UIThreadDispatcher
                .ExecuteAsync(TryDismissInUiThread,DispatcherPriority.Normal);
        }

        protected void TryCreateDialogInUiThread(TResult fallBackResult = null)
        {
            // Creation is queued on the UI thread; the subclass hook runs there after Activity has
            // been captured.
            UIThreadDispatcher.ExecuteAsync(TryInitializeActivityInUiThread,DispatcherPriority.Normal);
        }

        protected bool TrySetResultInUiThread(TResult result)
        {
            // Must run on the UI thread, like creation and dismissal. Returns false if the task
            // was already completed, for example by an earlier dismissal.
            ThreadAssert.IsUI();
            return TrySetResultInternal(result);
        }

        protected IDialogInterfaceOnCancelListener GetOnCancelListener()
        {
            // Gives Android a listener that sends user cancellation of the dialog into the same
            // teardown path that Dismiss uses.
            return new DialogInterfaceOnCancelListener(this);
        }

        private void TryInitializeActivityInUiThread()
        {
            Activity = _mainActivityProvider.MainActivity;
            OnActivityInitializedInUiThread(Activity);
        }

        protected abstract void OnActivityInitializedInUiThread(Activity activity);

        private void TryDismissInUiThread()
        {
            if (Activity != null)
            {
                OnDismissInUiThread(Activity);
            }
            // if the result is not set during dialog dismissal, we need to finish the task execution
            TrySetResultInternal(null, true);
        }

        protected abstract void OnDismissInUiThread(Activity activity);
        
        private bool TrySetResultInternal(TResult result, bool cancel = false)
        {
            // With cancel true, the task is faulted as canceled, so awaiters get
            // TaskCanceledException and result is ignored. Otherwise the given result is set.
            var result1 = cancel
                ? _taskCompletionSource.TrySetException(new TaskCanceledException())
                : _taskCompletionSource.TrySetResult(result.NotNull());
            var success = result1;
            if (!success)
                return false;

            // Only the call that actually completed the task releases the token registration, so
            // the token cannot trigger Dismiss after completion.
            _cancellationTokenRegistration.Dispose();
            return true;
        }

        /// <summary>
        /// Java-side object that lets an Android dialog report cancellation back to its owning
        /// DroidDialogBase. OnCancel calls the teardown directly, without the dispatcher.
        /// </summary>
        internal class DialogInterfaceOnCancelListener : Java.Lang.Object, IDialogInterfaceOnCancelListener
        {
            private readonly DroidDialogBase<TResult> _dialog;

            public DialogInterfaceOnCancelListener(DroidDialogBase<TResult> dialog)
            {
                _dialog = dialog;
            }

            public void OnCancel(IDialogInterface dialog)
            {
                _dialog.TryDismissInUiThread();
            }
        }
    }
}
