/*
 * Declares a dialog for sharing an account: fixed texts, an editable e-mail or id, and submit and
 * cancel commands.
 */
using Mobile.ViewModels.Dialogs.Base;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Dialogs.ShareAccountDialog
{
    public interface IShareAccountDialogViewModel : IDialogViewModel
    {
        string Title { get; }

        string Description { get; }

        string EmailOrId { get; set; }

        IMobileCommand SubmitCommand { get; }

        IMobileCommand CancelCommand { get; }
    }
}
