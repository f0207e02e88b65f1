/*
 * Lets the deposit view choose, by EnvironmentType, between the live page view model and the demo
 * form.
 */
using Common.Domain.Account;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    public interface IDepositTabViewModel : ITabViewModel
    {
        IFundsManagementLiveViewModel DepositLiveViewModel { get; }

        IDepositDemoViewModel DepositDemoViewModel { get; }

        EnvironmentType EnvironmentType { get; }
    }
}
