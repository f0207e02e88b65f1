/*
 * Extends the confirmation base with a command for a touch outside the dialog, which counts as
 * cancel: Result completes as a success with false, not as the failure that Dismiss gives.
 */
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Dialogs.Base
{
    public class ModelessConfirmationDialogFragmentViewModel : ConfirmationDialogFragmentViewModelBase, IModelessConfirmationDialogFragmentViewModel
    {
        public ModelessConfirmationDialogFragmentViewModel(string title, string content, string okButtonText, string cancelButtonText)
            : base(title, content, okButtonText, cancelButtonText)
        {
            TouchedOutsideCommand = new MobileCommand(() => Finish(false));
        }

        public IMobileCommand TouchedOutsideCommand { get; }
    }
}
