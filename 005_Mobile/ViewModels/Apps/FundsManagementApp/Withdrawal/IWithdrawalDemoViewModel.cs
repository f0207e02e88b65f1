/*
 * Contract of the withdrawal tab's demo form: amount and comment entry with validation, and an
 * apply command. It also exposes the amount available to withdraw, as a number and formatted,
 * alongside Account and the asset digits.
 */
using Mobile.ViewModels.Validation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    public interface IWithdrawalDemoViewModel : IViewModelWithValidation, System.ComponentModel.INotifyPropertyChanged
    {
        string DepositCurrencyName { get; }

        decimal Amount { get; set; }

        string Comment { get; set; }

        IMobileCommand ApplyCommand { get; }

        string AvailableForWithdrawalFormatted { get; }

        string Account { get; }

        decimal AvailableForWithdrawalAmount { get; }

        ValueViewModel<int> AssetDigitsViewModel { get; }
    }
}
