using Mobile.ViewModels.Dialogs.Base;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Dialogs.PromptReview
{
    /// <summary>
    /// Asks the user to review the app in the store.
    /// </summary>
    public interface IPromptReviewViewModel : IDialogViewModel
    {
        string Description { get; }

        IMobileCommand SubmitCommand { get; }

        IMobileCommand CancelCommand { get; }
    }
}
