/*
 * Lets the withdrawal view choose, by EnvironmentType, between the live page view model, which has
 * the same type as deposit's, and the demo form.
 */
using Common.Domain.Account;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    public interface IWithdrawalTabViewModel : ITabViewModel
    {
        IFundsManagementLiveViewModel WithdrawalLiveViewModel { get; }

        IWithdrawalDemoViewModel WithdrawalDemoViewModel { get; }

        EnvironmentType EnvironmentType { get; }
    }
}
