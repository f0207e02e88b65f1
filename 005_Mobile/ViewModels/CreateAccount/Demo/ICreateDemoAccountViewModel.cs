/*
 * A navigable demo-account screen that exposes its form and a ready flag.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.CreateAccount.Demo
{
    public interface ICreateDemoAccountViewModel : INavigatableViewModel
    {
        ICreateDemoAccountFormViewModel FormViewModel { get; }

        bool IsInitialized { get; }
    }
}
