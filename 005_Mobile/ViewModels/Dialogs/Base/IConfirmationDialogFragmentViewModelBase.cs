using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Dialogs.Base
{
    /// <summary>
    /// A dialog with a title, a text and OK and cancel buttons; a button without text is hidden.
    /// </summary>
    public interface IConfirmationDialogFragmentViewModelBase : IDialogViewModel
    {
        string Title { get; }

        string Content { get; }

        string OkButtonText { get; }

        string CancelButtonText { get; }

        bool IsOkButtonVisible { get; }

        bool IsCancelButtonVisible { get; }

        IMobileCommand SubmitCommand { get; }

        IMobileCommand CancelCommand { get; }
    }
}
