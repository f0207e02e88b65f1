/*
 * Declares a navigable live-account screen that exposes its form and an initialization flag.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.CreateAccount.Live
{
    public interface ICreateLiveAccountViewModel : INavigatableViewModel
    {
        ICreateLiveAccountFormViewModel FormViewModel { get; }

        bool IsInitialized { get; }
    }
}
