/*
 * Android class implementing the shared IProfileRejectedDialogService contract.
 */
using Mobile.ViewModels.Dialogs.ProjectRejectedDialog;

namespace Mobile.Droid.ViewModels.Dialogs
{
    public class ProfileRejectedDialogService : IProfileRejectedDialogService
    {
    }
}
