/*
 * Shows a single-choice AlertDialog with OK and Cancel and gives back the choice as a task of
 * DialogResult<T>. ShowAsync builds the dialog on the UI thread against the current main activity.
 * The row handler records the tapped index, and OK resolves the item at that index. Cancel, a
 * cancel of the dialog or a change of main activity resolve the preselected item with false. The
 * instance subscribes to the provider's Changed event in its constructor and unsubscribes once the
 * task completes.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Widget;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.ViewModels.Services.Dialogs;
using DialogResult = Mobile.ViewModels.Services.Dialogs.DialogResult;
using MobileStrings = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
    internal class SingleChoiceItemsDialog<T>
    {
        private const string CurrentActivityIsNullMessagePattern = "Current activity is null in the moment of dialog showing";

        private readonly Func<T, string> _displayNameAccessor;
        private readonly T[] _items;
        private readonly T _preselectedItem;
        private readonly string _title;

        /// <summary>
        /// The first outcome to arrive completes this. Later handlers use TrySetResult, so their
        /// results are ignored.
        /// </summary>
        private readonly TaskCompletionSource<Mobile.ViewModels.Services.Dialogs.DialogResult<T>> _taskCompletionSource = new TaskCompletionSource<Mobile.ViewModels.Services.Dialogs.DialogResult<T>>();

        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IUIThreadMainActivityProvider _uiThreadMainActivityProvider;
        private readonly ILogger _logger = LoggerFactory.GetClassLogger(typeof(SingleChoiceItemsDialog<>).Name);

        private AlertDialog _alertDialog;
        /// <summary>
        /// Index into _items of the row currently ticked. It starts at the preselected item's index
        /// and is read when OK is pressed.
        /// </summary>
        private int _selectedItemIndex;
        /// <summary>
        /// The activity the dialog was shown on, compared with the provider's current activity
        /// whenever that changes.
        /// </summary>
        private Activity _storedActivity;

        public SingleChoiceItemsDialog(string title, T[] items, T preselectedItem, Func<T, string> displayNameAccessor, IUIThreadDispatcher uiThreadDispatcher, IUIThreadMainActivityProvider uiThreadMainActivityProvider)
        {
            _title = title;
            _items = items;
            _preselectedItem = preselectedItem;
            _displayNameAccessor = displayNameAccessor;
            _uiThreadDispatcher = uiThreadDispatcher;
            _uiThreadMainActivityProvider = uiThreadMainActivityProvider;

            // The continuation runs after any completion and removes the Changed subscription made
            // just below.
            _taskCompletionSource.Task.ContinueWith(task => OnDialogTaskCompleted());

            _uiThreadMainActivityProvider.Changed += OnMainActivityChanged;
        }

        private Activity CurrentActivity => _uiThreadMainActivityProvider.MainActivity;

        private void OnDialogTaskCompleted()
        {
            _uiThreadMainActivityProvider.Changed -= OnMainActivityChanged;
        }

        public Task<Mobile.ViewModels.Services.Dialogs.DialogResult<T>> ShowAsync()
        {
            _uiThreadDispatcher.ExecuteAsync(() =>
            {
                _storedActivity = CurrentActivity;

                // A missing or finishing activity cannot host the dialog, so the task ends with
                // DialogResult.Fail<T>() and nothing is shown.
                if (_storedActivity == null || _storedActivity.IsFinishing)
                {
                    _taskCompletionSource.SetResult(DialogResult.Fail<T>());
                    _logger.Info(CurrentActivityIsNullMessagePattern);
                    return;
                }

                var arrayAdapter = CreateArrayAdapter(_items, _displayNameAccessor);
                // The preselected item must be in items. IndexOf returns -1 otherwise, and an
                // InvalidOperationException is thrown.
                var indexOfPreselectedItem = _items.IndexOf(_preselectedItem);

                if (indexOfPreselectedItem == -1)
                {
                    throw new InvalidOperationException($"Preselected item '{_preselectedItem}' was not found in collection");
                }

                _selectedItemIndex = indexOfPreselectedItem;

                EventHandler<DialogClickEventArgs> onPositiveButtonClickedHandler = OnPositiveButtonClicked;
                EventHandler<DialogClickEventArgs> onNegativeButtonClickedHandler = OnNegativeButtonClicked;
                EventHandler<DialogClickEventArgs> onItemSelectedHandler = OnItemSelected;

                // Example: with items A, B and C and B preselected, index 1 starts ticked. Tapping
                // C sets _selectedItemIndex to 2, and OK then yields (true, C).
                _alertDialog = new AlertDialog.Builder(_storedActivity)
                    .SetTitle(_title)
                    .SetSingleChoiceItems(arrayAdapter, indexOfPreselectedItem, onItemSelectedHandler)
                    .SetPositiveButton(MobileStrings.OK, onPositiveButtonClickedHandler)
                    .SetNegativeButton(MobileStrings.Cancel, onNegativeButtonClickedHandler)
                    .SetOnCancelListener(new DialogInterfaceOnCancelListener<Mobile.ViewModels.Services.Dialogs.DialogResult<T>>(_taskCompletionSource, new Mobile.ViewModels.Services.Dialogs.DialogResult<T>(false, _preselectedItem)))
                    .Show();
            }, DispatcherPriority.High, PublicCancellationToken.None);

            return _taskCompletionSource.Task;
        }

        private void OnItemSelected(object s, DialogClickEventArgs e)
        {
            _selectedItemIndex = e.Which;
        }

        private void OnMainActivityChanged()
        {
            // The same activity means the dialog's host is unchanged, so the dialog stays open.
            if (_storedActivity == CurrentActivity)
            {
                return;
            }

            var dialogResult = new Mobile.ViewModels.Services.Dialogs.DialogResult<T>(false, _preselectedItem);

            // A different activity completes the task with (false, preselected) if it is not done
            // yet. The dialog is then dismissed, and _alertDialog is still null if ShowAsync has
            // not built it.
            if (!_taskCompletionSource.Task.IsCompleted)
            {
                _taskCompletionSource.TrySetResult(dialogResult);
            }

            _alertDialog?.Dismiss();
        }

        private void OnNegativeButtonClicked(object s, DialogClickEventArgs e)
        {
            var dialogResult = new Mobile.ViewModels.Services.Dialogs.DialogResult<T>(false, _preselectedItem);
            _taskCompletionSource.TrySetResult(dialogResult);
        }

        private void OnPositiveButtonClicked(object s, DialogClickEventArgs e)
        {
            T selectedItem = _items[_selectedItemIndex];
            var dialogResult = new Mobile.ViewModels.Services.Dialogs.DialogResult<T>(true, selectedItem);
            _taskCompletionSource.TrySetResult(dialogResult);
        }

        private ArrayAdapter<string> CreateArrayAdapter(System.Collections.Generic.IEnumerable<T> items, Func<T, string> displayNameAccessor)
        {
            // Uses the platform single-choice row layout. Names are added in item order, so
            // adapter positions equal indices into _items.
            var arrayAdapter = new ArrayAdapter<string>(CurrentActivity, Android.Resource.Layout.SelectDialogSingleChoice);

            foreach (var item in items)
            {
                var itemDisplayName = displayNameAccessor.Invoke(item);
                arrayAdapter.Add(itemDisplayName);
            }

            return arrayAdapter;
        }
    }
}
