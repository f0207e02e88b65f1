using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Dialogs.Base
{
    /// <summary>
    /// A confirmation that a touch outside it cancels.
    /// </summary>
    public interface IModelessConfirmationDialogFragmentViewModel : IConfirmationDialogFragmentViewModelBase
    {
        IMobileCommand TouchedOutsideCommand { get; }
    }
}
