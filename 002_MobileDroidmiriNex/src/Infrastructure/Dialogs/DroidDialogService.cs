/*
 * Android implementation of the custom dialog service. Each ShowDialogAsync call wraps the view
 * model in a DroidViewModelDialog, built with the shared UI dispatcher, main-activity provider and
 * view factory. It registers that dialog with the dialog manager and hands back to the caller
 * whatever Register returns. Dismissing all opened dialogs and disposing the service both delegate
 * to the manager's DismissAll.
 */
using Core.Framework.Extension.Threading;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Droid.ViewModels.ViewModels.ColorPicker;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.miriNex.Infrastructure.Dialogs
{
    public class DroidDialogService: ICustomDialogService
    {
        private readonly ICustomDialogViewFactory _customDialogViewFactory;
        private readonly IDialogManager _dialogManager;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        private readonly IUIThreadMainActivityProvider _uiThreadMainActivityProvider;

        public DroidDialogService(IUIThreadDispatcher uiThreadDispatcher, IUIThreadMainActivityProvider uiThreadMainActivityProvider,
                                  IDialogManager dialogManager,
                                  ICustomDialogViewFactory customDialogViewFactory)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
            _uiThreadMainActivityProvider = uiThreadMainActivityProvider;
            _dialogManager = dialogManager;
            _customDialogViewFactory = customDialogViewFactory;
        }
        
        /// <inheritdoc />
        public IDialogWithResult<DialogResult<TResult>> ShowDialogAsync<TResult>(IDialogViewModel<TResult> viewModel)
        {
            // The dialog receives the view factory so it can obtain the view that matches this
            // view model, as chosen in CustomDialogViewFactory.
            return _dialogManager.Register(new DroidViewModelDialog<TResult>(
                                               _uiThreadDispatcher,
                                               _uiThreadMainActivityProvider,
                                               viewModel,
                                               _customDialogViewFactory));
        }

        /// <inheritdoc />
        public void DismissAllOpenedDialogs()
        {
            _dialogManager.DismissAll();
        }

        public void Dispose()
        {
            // Disposal does the same as DismissAllOpenedDialogs.
            _dialogManager.DismissAll();
        }
    }
}
