/*
 * Android class implementing the shared IDialogButtonViewModelFactory contract.
 */
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.ViewModels.Dialogs
{
    public class DialogButtonViewModelFactory : IDialogButtonViewModelFactory
    {
    }
}
