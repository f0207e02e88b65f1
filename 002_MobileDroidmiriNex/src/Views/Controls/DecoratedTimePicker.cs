/*
 * Wraps an Android time picker dialog in a task-based call. The dialog is created once in 24-hour
 * mode with listener wrappers. ShowAsync sets the time and title, replaces the pending completion
 * source and shows the dialog. Picking a time completes the returned task with (true, time), and
 * cancelling completes it with (false, default). Dispose detaches both wrappers and disposes the
 * dialog.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Views.Controls.JavaCallbacks;
using Mobile.ViewModels.Services.Dialogs;
using Java.Lang;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class DecoratedTimePicker : Java.Lang.Object
    {
        private readonly Android.App.TimePickerDialog _timePickerDialog;
        private TaskCompletionSource<DialogResult<TimeSpan>> _completionSource;

        private readonly OnCancelListenerEventWrapper _onCancelListenerEventWrapper =
            new OnCancelListenerEventWrapper();

        private readonly OnTimeSetListenerWrapper _onTimeSetListenerWrapper = new OnTimeSetListenerWrapper();

        public DecoratedTimePicker(Context context)
        {
            _onTimeSetListenerWrapper.TimeSet += OnTimeSet;
            _onCancelListenerEventWrapper.Canceled += OnCanceled;
            _timePickerDialog = new Android.App.TimePickerDialog(context, _onTimeSetListenerWrapper,
                0, 0, true);
            _timePickerDialog.SetOnCancelListener(_onCancelListenerEventWrapper);
        }

        private void OnCanceled(object sender, EventArgs e)
        {
            // TrySetResult ignores a callback that arrives after the task has already completed or
            // been cancelled.
            _completionSource?.TrySetResult(new DialogResult<TimeSpan>(false, default));
        }

        private void OnTimeSet(object sender, TimeSpan e)
        {
            _completionSource?.TrySetResult(new DialogResult<TimeSpan>(true, e));
        }

        public Task<DialogResult<TimeSpan>> ShowAsync(string title, TimeSpan time)
        {
            // Only hours and minutes reach the dialog. For example, 1.02:30:15 shows as 02:30.
            _timePickerDialog.UpdateTime(time.Hours, time.Minutes);

            // A title with no characters leaves the previously set title in place.
            if (title.HasChars())
                _timePickerDialog.SetTitle(title);

            // A request still pending from an earlier call is cancelled, so its awaiter sees a
            // cancelled task. An already completed task is unaffected.
            _completionSource?.TrySetCanceled();
            _completionSource = new TaskCompletionSource<DialogResult<TimeSpan>>();
            _timePickerDialog.Show();
            return _completionSource.Task;
        }

        public Task<DialogResult<TimeSpan>> ShowAsync(TimeSpan time)
        {
            return ShowAsync(string.Empty, time);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                _onTimeSetListenerWrapper.TimeSet -= OnTimeSet;
                _onCancelListenerEventWrapper.Canceled -= OnCanceled;
                _timePickerDialog.Dispose();
            }
        }
    }
}
