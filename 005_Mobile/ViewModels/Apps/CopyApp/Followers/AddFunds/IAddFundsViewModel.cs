/*
 * Contract the add-funds screen binds to: the copied strategy's title, an account picker, the
 * amount with its currency display, the available funds and the commands to submit or explain.
 */
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds
{
    /// <summary>
    /// Adds funds from a parent account to a copying.
    /// </summary>
    public interface IAddFundsViewModel : INavigatableViewModel, IViewModelWithValidation
    {
        bool IsInitialized { get; }

        IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }

        IAccountSelectorViewModel AccountSelectorViewModel { get; }

        decimal Amount { get; set; }

        ValueViewModel<int> CurrencyDigitsViewModel { get; }

        ValueViewModel<string> CurrencyNameViewModel { get; }

        ValueViewModel<string> FormattedEquityViewModel { get; }

        /// <summary>
        /// Text of the selected account's balance; Validate quotes it when the amount is too high.
        /// </summary>
        string AvailableFundsString { get; }

        /// <summary>
        /// True for any amount above zero in AddFundsViewModel.
        /// </summary>
        bool IsWarningMessageVisible { get; }

        IMobileCommand AddFundsCommand { get; }

        IMobileCommand OpenAmountTooltipCommand { get; }
    }
}
