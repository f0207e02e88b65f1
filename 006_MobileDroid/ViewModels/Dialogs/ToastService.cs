/*
 * Android class implementing the shared IToastService contract.
 */
using Mobile.ViewModels.Services;

namespace Mobile.Droid.ViewModels.Dialogs
{
    public class ToastService : IToastService
    {
    }
}
