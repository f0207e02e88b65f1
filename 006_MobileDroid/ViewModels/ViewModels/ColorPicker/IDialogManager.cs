using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.ViewModels.ViewModels.ColorPicker
{
    /// <summary>
    /// Keeps the open platform dialogs, so they can all be closed at once.
    /// </summary>
    public interface IDialogManager
    {
        IDialogWithResult<TResult> Register<TResult>(IDialogWithResult<TResult> dialog)
            where TResult : DialogResult;

        void DismissAll();
    }
}
