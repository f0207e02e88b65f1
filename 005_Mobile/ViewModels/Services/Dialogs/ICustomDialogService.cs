using System;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Services.Dialogs
{
    /// <summary>
    /// Shows a view model in a platform dialog made for it (colour pickers).
    /// </summary>
    public interface ICustomDialogService : IDisposable
    {
        IDialogWithResult<DialogResult<TResult>> ShowDialogAsync<TResult>(IDialogViewModel<TResult> viewModel);

        void DismissAllOpenedDialogs();
    }
}
