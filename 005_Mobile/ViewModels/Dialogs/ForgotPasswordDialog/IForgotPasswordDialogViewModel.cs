using Mobile.ViewModels.Dialogs.Base;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Dialogs.ForgotPasswordDialog
{
    public interface IForgotPasswordDialogViewModel : IDialogViewModel
    {
        string Email { get; set; }

        /// <summary>What to do, then the outcome of the request.</summary>
        string Description { get; }

        IMobileCommand CancelCommand { get; }

        IMobileCommand SubmitCommand { get; }
    }
}
