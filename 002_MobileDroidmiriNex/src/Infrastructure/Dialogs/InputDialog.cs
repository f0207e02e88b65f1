/*
 * Shows a one-line text input as an Android alert dialog and reports the outcome through a task.
 * Show queues the dialog's construction on the UI thread and returns the task at once. OK
 * completes the task with the current text. Cancel, the dialog's view leaving its window, or a
 * missing or finishing activity complete it with a failure. The OK button is enabled only while
 * the options' validator finds no error in the text.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
    public class InputDialog
    {
        private readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(InputDialog));
        private readonly InputDialogOptions _options;
        /// <summary>
        /// The task is completed once only and later outcomes are ignored; TrySetResult relies on
        /// this to decide whether to dismiss the dialog.
        /// </summary>
        private readonly TaskCompletionSource<DialogResult<string>> _taskCompletionSource = new TaskCompletionSource<DialogResult<string>>();
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private AlertDialog _alertDialog;
        /// <summary>
        /// Starts as the options' default text and follows every edit, so OK returns what is on
        /// screen.
        /// </summary>
        private string _currentText;
        private EditText _editText;
        private LinearLayout _frameLayout;

        public InputDialog(InputDialogOptions options,
                           IUIThreadDispatcher uiThreadDispatcher)
        {
            _options = options;
            _uiThreadDispatcher = uiThreadDispatcher;
            _currentText = options.DefaultInputText;
        }

        /// <summary>
        /// Resolved from the container on each access rather than stored.
        /// </summary>
        private static Activity CurrentActivity
            => Resolver.Instance.Resolve<IUIThreadMainActivityProvider>().MainActivity;

        public Task<DialogResult<string>> Show()
        {
            _uiThreadDispatcher.ExecuteAsync(() =>
                                             {
                                                 // Without a live activity there is nothing to host
                                                 // the dialog, so the task fails at once and no views
                                                 // are built.
                                                 if (CurrentActivity == null || CurrentActivity.IsFinishing)
                                                 {
                                                     _taskCompletionSource.SetResult(DialogResult.Fail<string>());
                                                     _logger.Error("InputDialog. Current activity is null in the moment of dialog showing");
                                                     return;
                                                 }

                                                 var builder = new AlertDialog.Builder(CurrentActivity)
                                                               .SetTitle(_options.Title);

                                                 builder
                                                     .SetView(CreateInnerView())
                                                     .SetPositiveButton(_options.OkButton, OnOkClick)
                                                     .SetNegativeButton(_options.CancelButton, OnCancelClick);

                                                 _alertDialog = builder.Show();
                                                 // Selecting the default text lets the first
                                                 // keystroke replace it.
                                                 _editText.SelectAll();
                                                 // Must run after Show because the dialog's buttons
                                                 // exist only once it is shown; it sets the OK
                                                 // button's initial state for the default text.
                                                 UpdateOkButtonState();
                                             },
                                             DispatcherPriority.Input,
                                             PublicCancellationToken.None);
            return _taskCompletionSource.Task;
        }

        private LinearLayout CreateInnerView()
        {
            var innerView = CreateInnerViewHolder();

            if (_options.Description.HasChars())
            {
                innerView.AddView(CreateDescriptionTextView(CurrentActivity));
            }

            _editText = CreateEditTextView(CurrentActivity);
            innerView.AddView(_editText);

            return innerView;
        }

        private void UpdateOkButtonState()
        {
            // Valid text enables OK. For example, if the validator rejects empty text, clearing
            // the field disables the button until a character is typed.
            _alertDialog.GetButton((int)DialogButtonType.Positive).Enabled = ValidateText(_currentText);
        }

        private LinearLayout CreateInnerViewHolder()
        {
            // Ten density-independent pixels, converted to screen pixels and used on all four
            // sides.
            var margin = IntExtensions.DpToPx(10);

            _frameLayout = new LinearLayout(CurrentActivity)
                           {
                               Orientation = Orientation.Vertical
                           };

            _frameLayout.SetPaddingRelative(margin, margin, margin, margin);
            // Detaching reports a failure for any way the dialog goes away that skips both
            // buttons.
            _frameLayout.ViewDetachedFromWindow += OnDetached;

            return _frameLayout;
        }

        private void OnDetached(object sender, View.ViewDetachedFromWindowEventArgs e)
        {
            _logger.Info("OnDetached");
            TrySetResult(DialogResult.Fail<string>());
        }

        private EditText CreateEditTextView(Activity activity)
        {
            var editText = new EditText(activity) { Text = _currentText };
            editText.SetRawInputType(InputTypes.ClassText);
            editText.SetSingleLine();
            editText.TextChanged += OnTextChanged;

            return editText;
        }

        private void OnOkClick(object sender, DialogClickEventArgs e)
        {
            _logger.Info("OnOkClick");
            TrySetResult(DialogResult.Success(_currentText));
        }

        private void OnCancelClick(object sender, DialogClickEventArgs e)
        {
            _logger.Info("OnCancelClick");
            TrySetResult(DialogResult.Fail<string>());
        }

        private void TrySetResult(DialogResult<string> dialogResult)
        {
            // Handlers are removed first, so the detach caused by the dismissal below cannot
            // report a second outcome.
            Unsubscribe();
            // TrySetResult returns true only for the first outcome; a repeated call leaves the
            // dialog alone.
            var shouldCloseDialog = _taskCompletionSource.TrySetResult(dialogResult);
            if (shouldCloseDialog)
            {
                _alertDialog.Dismiss();
            }
        }

        private void Unsubscribe()
        {
            _editText.TextChanged -= OnTextChanged;
            _frameLayout.ViewDetachedFromWindow -= OnDetached;
        }

        private bool ValidateText(string value)
            => _options.Validator.GetErrorMessage(value) is null;

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Text is read from the sender, so the cached value matches what the field shows.
            _currentText = ((EditText)sender).Text;
            UpdateOkButtonState();
        }

        private TextView CreateDescriptionTextView(Activity activity)
        {
            var textView = new TextView(activity);
            textView.SetText(_options.Description, TextView.BufferType.Normal);
            textView.Gravity = GravityFlags.Start;
            textView.SetTextSize(ComplexUnitType.Dip, 14);
            return textView;
        }
    }
}
