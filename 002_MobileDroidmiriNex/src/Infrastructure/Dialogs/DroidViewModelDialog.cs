/*
 * Shows a dialog view model as an Android AlertDialog and turns its end into a single
 * DialogResult. The constructor asks the base class to create the dialog, and the activity
 * override then builds it: a custom title, a view bound to the view model, up to three buttons and
 * a cancel listener. A result can come from two places: the view model's DialogFinished event,
 * raised on the main thread and passed to the UI dispatcher, or a dismissal, which reports failure
 * with a default value. Both paths go through SetResult, where only the first accepted result
 * unsubscribes from the event and tears the dialog down.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Attributes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Core;
using Mobile.Droid.miriNex.Services.MainActivity;
using Core.Framework.Extension.Cancellation;
using Mobile.Droid.miriNex.Views.Controls.Dialog;
using Mobile.Droid.ViewModels.ViewModels.ColorPicker;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
    [UIThreadZoneAttribute]
    public class DroidViewModelDialog<TResult> : DroidDialogBase<DialogResult<TResult>>
    {
        /// <summary>
        /// One logger is shared by every closed generic type of this dialog.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DroidViewModelDialog");
        private readonly ICustomDialogViewFactory _customDialogViewFactory;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IDialogViewModel<TResult> _viewModel;
        /// <summary>
        /// Set once the dialog is shown and cleared in SetResult, so dismissal and disposal happen
        /// at most once.
        /// </summary>
        private AlertDialog? _alertDialog;

        public DroidViewModelDialog(IUIThreadDispatcher uiThreadDispatcher,
            IUIThreadMainActivityProvider mainActivityProvider, IDialogViewModel<TResult> viewModel,
            ICustomDialogViewFactory customDialogViewFactory)
            : base(mainActivityProvider, uiThreadDispatcher)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
            _viewModel = viewModel;
            _customDialogViewFactory = customDialogViewFactory;

            // Creation starts as soon as the fields are assigned, because the activity callback
            // reads all three of them.
            TryCreateDialogInUiThread(null);
        }

        protected override void OnActivityInitializedInUiThread(Activity activity)
        {
            // A finishing activity is only logged; the dialog is still built and shown on it.
            if (activity.IsFinishing)
                _logger.Error("CTXM-7657 activity is finishing");

            // Subscribed before the dialog is shown so a finish during display still reaches
            // SetResult, which removes the handler again.
            _viewModel.DialogFinished += OnDialogFinishedInMainThread;
            var alertDialogBuilder = new AlertDialog.Builder(activity);
            SetTitle(activity, alertDialogBuilder);
            SetContent(activity, alertDialogBuilder);
            SetButtons(alertDialogBuilder);
            alertDialogBuilder.SetOnCancelListener(GetOnCancelListener());
            // Show both creates and displays the dialog, and the returned instance is kept for
            // later dismissal.
            _alertDialog = alertDialogBuilder.Show();
        }

        private void SetTitle(Context activity, AlertDialog.Builder alertDialogBuilder)
        {
            // Only view models that provide a title get a custom title view; otherwise the builder
            // gets no title.
            if (_viewModel is ITitleProvider titleProvider)
                alertDialogBuilder.SetCustomTitle(new CustomTitleView(activity, titleProvider.Title));
        }

        private void SetContent(Context activity, AlertDialog.Builder alertDialogBuilder)
        {
            // The factory chooses the content view for this view model, and a binding-aware view
            // gets the view model as its data context.
            var view = _customDialogViewFactory.CreateView(_viewModel, activity);

            if (view is IMvxBindingContextOwner owner)
                owner.BindingContext.DataContext = _viewModel;

            alertDialogBuilder.SetView(view);
        }

        private void SetButtons(AlertDialog.Builder alertDialogBuilder)
        {
            // View models without button support get no buttons; with support, each of the
            // positive, negative and neutral slots is added only when its view model is not null.
            if (_viewModel is not IDialogWithButtonsViewModel<TResult> dialogViewModel)
                return;

            if (dialogViewModel.PositiveButtonViewModel != null)
                alertDialogBuilder.SetPositiveButton(dialogViewModel.PositiveButtonViewModel.Text, CreateDialogButtonClickHandler(dialogViewModel.PositiveButtonViewModel));

            if (dialogViewModel.NegativeButtonViewModel != null)
                alertDialogBuilder.SetNegativeButton(dialogViewModel.NegativeButtonViewModel.Text, CreateDialogButtonClickHandler(dialogViewModel.NegativeButtonViewModel));

            if (dialogViewModel.NeutralButtonViewModel != null)
                alertDialogBuilder.SetNeutralButton(dialogViewModel.NeutralButtonViewModel.Text, CreateDialogButtonClickHandler(dialogViewModel.NeutralButtonViewModel));
        }

        private EventHandler<DialogClickEventArgs> CreateDialogButtonClickHandler(IDialogButtonViewModel dialogButtonViewModel)
        {
            // CanExecute is checked at click time, so a disabled command does nothing when its
            // button is clicked.
            return (sender, args) =>
            {
                var mobileCommand = dialogButtonViewModel.Command;

                if (mobileCommand.CanExecute())
                    mobileCommand.Execute();
            };
        }

        protected override void OnDismissInUiThread(Activity activity)
        {
            // A dismissal counts as failure with a default result; if a result was already
            // accepted, SetResult ignores it.
            SetResult(false, default);
        }

        private void OnDialogFinishedInMainThread(bool success, TResult result)
        {
            ThreadAssert.IsMain();
            // The event is asserted to arrive on the main thread, and the result is then applied
            // through the UI dispatcher.
            _uiThreadDispatcher.ExecuteAsync(() => { SetResult(success, result); });
        }

        private void SetResult(bool success, TResult result)
        {
            // TrySetResultInUiThread reports whether this result is new. For example, if a button
            // first sets (true, value) and a dismissal then calls SetResult(false, default), the
            // second call returns here and leaves the first result in place.
            var isNewResult = TrySetResultInUiThread(new DialogResult<TResult>(success, result));

            if (!isNewResult)
                return;

            // Once a result is accepted, later DialogFinished events no longer reach this dialog,
            // and it is dismissed, disposed and forgotten.
            _viewModel.DialogFinished -= OnDialogFinishedInMainThread;
            if (_alertDialog != null)
            {
                _alertDialog.Dismiss();
                _alertDialog.Dispose();
                _alertDialog = null;
            }
        }
    }
}
