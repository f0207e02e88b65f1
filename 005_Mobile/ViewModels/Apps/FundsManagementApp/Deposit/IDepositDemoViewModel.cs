/*
 * Contract the deposit tab's demo form binds to: amount and comment entry with validation, an
 * apply command, Account, and the balance both as a number and formatted, with asset digits.
 */
using Mobile.ViewModels.Validation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    public interface IDepositDemoViewModel : IViewModelWithValidation, System.ComponentModel.INotifyPropertyChanged
    {
        string DepositCurrencyName { get; }

        decimal Amount { get; set; }

        string Comment { get; set; }

        IMobileCommand ApplyCommand { get; }

        string BalanceFormatted { get; }

        string Account { get; }

        decimal BalanceAmount { get; }

        ValueViewModel<int> AssetDigitsViewModel { get; }
    }
}
