/*
 * Adds no behavior to the confirmation base; it exists as a separate type that implements the
 * modal dialog interface.
 */
namespace Mobile.ViewModels.Dialogs.Base
{
    public class ModalConfirmationDialogFragmentViewModel : ConfirmationDialogFragmentViewModelBase, IModalConfirmationDialogFragmentViewModel
    {
        public ModalConfirmationDialogFragmentViewModel(string title, string content, string okButtonText, string cancelButtonText)
            : base(title, content, okButtonText, cancelButtonText)
        {
        }
    }
}
