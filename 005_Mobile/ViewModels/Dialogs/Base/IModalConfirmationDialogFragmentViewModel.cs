namespace Mobile.ViewModels.Dialogs.Base
{
    /// <summary>
    /// A confirmation that only its buttons close.
    /// </summary>
    public interface IModalConfirmationDialogFragmentViewModel : IConfirmationDialogFragmentViewModelBase
    {
    }
}
