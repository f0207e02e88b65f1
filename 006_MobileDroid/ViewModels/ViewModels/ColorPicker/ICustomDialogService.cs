using System;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.ViewModels.ViewModels.ColorPicker
{
    /// <summary>
    /// Shows a view model in a platform dialog made for it (the colour pickers).
    /// </summary>
    public interface ICustomDialogService : IDisposable
    {
        IDialogWithResult<DialogResult<TResult>> ShowDialogAsync<TResult>(IDialogViewModel<TResult> viewModel);

        void DismissAllOpenedDialogs();
    }
}
