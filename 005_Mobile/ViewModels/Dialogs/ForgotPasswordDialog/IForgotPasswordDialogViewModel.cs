using Mobile.ViewModels.Dialogs.Base;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Dialogs.ForgotPasswordDialog
{
    public interface IForgotPasswordDialogViewModel : IDialogViewModel
    {
        string Email { get; set; }

        /// <summary>Whether the e-mail field takes the focus (and the keyboard) when the dialog shows.</summary>
        bool InputTextFocused { get; }

        /// <summary>What to do, then the outcome of the request.</summary>
        string Description { get; }

        IMobileCommand CancelCommand { get; }

        IMobileCommand SubmitCommand { get; }
    }
}
