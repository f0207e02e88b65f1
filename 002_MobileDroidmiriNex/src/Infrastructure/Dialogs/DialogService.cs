/*
 * Shows Android dialogs for view models and hands back their outcome as tasks. Simple dialogs go
 * to a fragment service, a single-choice dialog class or an input dialog class. The action and
 * checkbox dialogs are built here with AlertDialog.Builder on the UI thread, and each links
 * Android callbacks to a TaskCompletionSource that the caller awaits. If no main activity exists
 * when that UI work runs, those two dialogs complete with false instead of showing.
 * ShowDialogAsync first waits for the postpone service, while the explicit interface members
 * forward straight to the base class.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Widget;
using AndroidX.AppCompat.App;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.ViewModels.Commands.CommandViewModel;
using Mobile.ViewModels.Dialogs;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Dialogs;
using MobileStrings = Mobile.LocalizedStrings.MobileStrings;
using Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog;
using Mobile.Droid.ViewModels.Dialogs;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
    public class DialogService : DialogServiceBase, IDialogService
    {
        private readonly Lazy<IDialogFragmentService> _dialogFragmentServiceLazy;
        private readonly IDialogPostponeService _dialogPostponeService;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IUIThreadMainActivityProvider _uiThreadMainActivityProvider;

        /// <summary>
        /// When logged, {0} is filled with the name of the calling method.
        /// </summary>
        private const string CurrentActivityIsNullMessagePattern = "{0}. Current activity is null in the moment of dialog showing";

        private readonly ILogger _logger = LoggerFactory.GetClassLogger("DialogService");

        public DialogService(
           IDialogPostponeService dialogPostponeService,
           IUIThreadDispatcher uiThreadDispatcher,
           IUIThreadMainActivityProvider uiThreadMainActivityProvider,
           Lazy<IDialogFragmentService> dialogFragmentServiceLazy) : base(dialogFragmentServiceLazy)
        {
            _dialogPostponeService = dialogPostponeService;
            _uiThreadDispatcher = uiThreadDispatcher;
            _uiThreadMainActivityProvider = uiThreadMainActivityProvider;
            _dialogFragmentServiceLazy = dialogFragmentServiceLazy;
        }

        /// <summary>
        /// Read anew on every access, so the null checks inside the dispatched lambdas see the
        /// activity current when the UI thread runs them, not at call time.
        /// </summary>
        private Activity CurrentActivity => _uiThreadMainActivityProvider.MainActivity;

        public async Task<DialogResult<ChartTutorialConfirmationResult>> ShowChartTutorialConfirmation(IPublicCancellationToken publicCancellationToken)
        {
            Log(nameof(ShowChartTutorialConfirmation), null);

            // The Lazy creates the fragment service on first use, and the raw result is always
            // wrapped as a success.
            var dialogResult = await _dialogFragmentServiceLazy.Value.ShowChartTutorialConfirmation(publicCancellationToken);

            return DialogResult.Success(dialogResult);
        }

        public async Task<DialogResult<T>> ShowSingleChoiceItemsDialogAsync<T>(string title, T[] items, T preselectedItem, Func<T, string> displayNameAccessor)
        {
            Log(nameof(ShowSingleChoiceItemsDialogAsync), title);

            // A new dialog object is made per call, since each holds its own completion source and
            // activity subscription.
            var singleChoiceItemsDialog = new SingleChoiceItemsDialog<T>(title, items, preselectedItem, displayNameAccessor, _uiThreadDispatcher, _uiThreadMainActivityProvider);
            return await singleChoiceItemsDialog.ShowAsync();
        }

        public Task<DialogResult<string>> ShowTextInputDialogAsync(InputDialogOptions options)
        {
            Log(nameof(ShowTextInputDialogAsync), options.Title);

            var dialog = new InputDialog(options, _uiThreadDispatcher);
            
            return dialog.Show();
        }

        public async Task<DialogResult<bool>> ShowActionsDialog<T>(string title, T[] items)
            where T : ICommandViewModel
        {
            Log(nameof(ShowActionsDialog), title);

            var taskCompletionSource = new TaskCompletionSource<bool>();

            // The dispatch is started but not awaited. The method instead awaits the completion
            // source, which an item tap, a cancel or the missing-activity branch completes.
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                if (CurrentActivity == null)
                {
                    // This ends as DialogResult.Success(false), so callers see no action chosen
                    // rather than a failure.
                    taskCompletionSource.TrySetResult(false);
                    _logger.Info(CurrentActivityIsNullMessagePattern, nameof(ShowActionsDialog));
                    return;
                }

                EventHandler<DialogClickEventArgs> onClickListener = (object s, DialogClickEventArgs e) =>
                          {
                              // Titles are listed in array order, so e.Which indexes items
                              // directly: tapping the second title completes true and then runs
                              // items[1].Command.
                              taskCompletionSource.SetResult(true);
                              items[e.Which].Command.Execute();
                          };

                new AlertDialog.Builder(CurrentActivity)
                    .SetTitle(title)
                    .SetItems(items.Select(x => x.Title).ToArray(), onClickListener)
                    .SetOnCancelListener(new DialogInterfaceOnCancelListener<bool>(taskCompletionSource, false))
                    .Show();
            }, DispatcherPriority.High, PublicCancellationToken.None);

            var result = await taskCompletionSource.Task;
            return DialogResult.Success(result);
        }

        public Task<bool> ShowCheckBoxesDialogAsync<T>(Func<string> titleGetter, T[] items) where T : ICheckBoxItemViewModel
        {
            // The title getter runs once, on the calling thread, before the dispatch.
            var title = titleGetter.Invoke();

            Log(nameof(ShowCheckBoxesDialogAsync), title);

            var taskCompletionSource = new TaskCompletionSource<bool>();

            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                if (CurrentActivity == null)
                {
                    taskCompletionSource.SetResult(false);
                    _logger.Info(CurrentActivityIsNullMessagePattern, nameof(ShowCheckBoxesDialogAsync));
                    return;
                }

                EventHandler<DialogMultiChoiceClickEventArgs> onMultiChoiceClickListener = (sender, args) =>
                {
                    // Each toggle is written straight to the matching item view model as soon as
                    // it happens.
                    items[args.Which].IsChecked = args.IsChecked;
                };

                new AlertDialog.Builder(CurrentActivity)
                .SetTitle(title)
                .SetMultiChoiceItems(items.Select(x => x.Title).ToArray(), items.Select(x => x.IsChecked).ToArray(), onMultiChoiceClickListener)
                .SetPositiveButton(MobileStrings.OK, OnPositiveButtonClickedHandler)
                .SetNegativeButton(MobileStrings.Cancel, OnNegativeButtonClickedHandler)
                .SetOnCancelListener(new DialogInterfaceOnCancelListener<bool>(taskCompletionSource, false))
                .Show();

                void OnPositiveButtonClickedHandler(object sender, DialogClickEventArgs args)
                {
                    // Re-reads every row's checked state from the dialog's list, so the items
                    // match what is shown when OK is pressed, then completes true.
                    var dialog = (AlertDialog)sender;

                    for (int i = 0; i < items.Length; i++)
                    {
                        items[i].IsChecked = dialog.ListView.IsItemChecked(i);
                    }

                    taskCompletionSource.TrySetResult(true);
                }

                void OnNegativeButtonClickedHandler(object sender, DialogClickEventArgs args)
                {
                    // The negative button and a cancel both complete with false.
                    taskCompletionSource.TrySetResult(false);
                }
            }, DispatcherPriority.High, PublicCancellationToken.None);

            return taskCompletionSource.Task;
        }

        public override async Task<DialogResult<DialogButton>> ShowDialogAsync(string title, string content, string positiveButtonTitle = null, string negativeButtonTitle = null)
        {
            // Waits until the postpone service reports finished before this dialog is shown.
            await _dialogPostponeService.PostponeFinished();

            return await base.ShowDialogAsync(title, content, positiveButtonTitle, negativeButtonTitle);
        }

        /// <summary>
        /// The explicit interface members forward to the base implementation and, unlike
        /// ShowDialogAsync, do not wait for the postpone service.
        /// </summary>
        Task IDialogService.ShowMessageBoxAsync(string title, string content, string button, IPublicCancellationToken cancellationToken)
        {
            return base.ShowMessageBoxAsync(title, content, button, cancellationToken);
        }

        Task<DialogResult<bool>> IDialogService.ShowModalConfirmationAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken)
        {
            return base.ShowModalConfirmationAsync(title, content, okButton, cancelButton, cancellationToken);
        }

        Task<DialogResult<bool>> IDialogService.ShowConfirmationAsync(string title, string content, string okButton, string cancelButton, IPublicCancellationToken cancellationToken)
        {
            return base.ShowConfirmationAsync(title, content, okButton, cancelButton, cancellationToken);
        }
    }
}
