/*
 * Wraps an Android DatePickerDialog in a task-based API. Each ShowAsync call gets its own
 * TaskCompletionSource, which the date-set and cancel listener wrappers complete with a success or
 * failure DialogResult. Only one request is pending at a time, and a new call cancels the previous
 * task.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using AndroidX.AppCompat.View;
using Core.Framework.Extension.Extensions;
using Java.Lang;
using Mobile.Droid.miriNex.Views.Controls.JavaCallbacks;
using Mobile.ViewModels.Services.Dialogs;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class DecoratedDatePicker : Object
    {
        private readonly DatePickerDialog _datePickerDialog;
        /// <summary>
        /// Null until the first ShowAsync; after that it holds the most recent request.
        /// </summary>
        private TaskCompletionSource<DialogResult<DateTime>> _completionSource;

        private readonly OnCancelListenerEventWrapper _onCancelListenerEventWrapper = new OnCancelListenerEventWrapper();
        private readonly OnDateSetListenerWrapper _onDateSetListenerWrapper = new OnDateSetListenerWrapper();

        public DecoratedDatePicker(Context context, bool isCalendarDatePickerMode)
        {
            _onDateSetListenerWrapper.DateSet += OnDateSet;
            _onCancelListenerEventWrapper.Canceled += OnCanceled;

            if (isCalendarDatePickerMode)
            {
                // Calendar mode changes only the theme the dialog is built with.
                context = new ContextThemeWrapper(context, Resource.Style.MaterialCalendarTheme);
            }

            // This initial date is replaced by UpdateDate on every ShowAsync.
            _datePickerDialog = new DatePickerDialog(context, _onDateSetListenerWrapper, 1970, 1, 1);
            _datePickerDialog.SetOnCancelListener(_onCancelListenerEventWrapper);
        }

        private void OnCanceled(object sender, EventArgs e)
        {
            // TrySetResult ignores callbacks once the task has completed, so a late cancel cannot
            // overwrite a picked date.
            _completionSource?.TrySetResult(new DialogResult<DateTime>(false, default));
        }

        private void OnDateSet(object sender, DateTime e)
        {
            _completionSource?.TrySetResult(new DialogResult<DateTime>(true, e));
        }

        public Task<DialogResult<DateTime>> ShowAsync(string title, DateTime date)
        {
            _datePickerDialog.UpdateDate(date);

            // An empty title leaves whatever title the dialog already had, including one set by an
            // earlier call.
            if (title.HasChars())
            {
                _datePickerDialog.SetTitle(title);
            }

            // An earlier caller still awaiting gets a cancelled task instead of waiting forever.
            _completionSource?.TrySetCanceled();
            _completionSource = new TaskCompletionSource<DialogResult<DateTime>>();

            _datePickerDialog.Show();

            return _completionSource.Task;
        }

        public Task<DialogResult<DateTime>> ShowAsync(DateTime date)
        {
            return ShowAsync(string.Empty, date);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                _onDateSetListenerWrapper.DateSet -= OnDateSet;
                _onCancelListenerEventWrapper.Canceled -= OnCanceled;

                _datePickerDialog.Dispose();
            }
        }
    }
}
