/*
 * Declares what the start-copying screen binds to: the strategy title, the account selector, the
 * amount with its display digits and the available funds text, the fees, the rule warnings and
 * errors, and the commands to start, explain the amount and manage accounts.
 */
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying
{
    /// <summary>
    /// Starts copying a strategy with an amount from a parent account.
    /// </summary>
    public interface IStartCopyingViewModel : INavigatableViewModel, IViewModelWithValidation
    {
        bool IsInitialized { get; }

        IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }

        IAccountSelectorViewModel AccountSelectorViewModel { get; }

        decimal Amount { get; set; }

        /// <summary>
        /// The number of decimals used to show amounts; the implementation takes it from the
        /// selected account.
        /// </summary>
        int AssetDigits { get; }

        string AvailableFundsFormatted { get; }

        IStartCopyingFeesViewModel FeesViewModel { get; }

        IStartCopyingWarningsViewModel WarningsViewModel { get; }

        IStartCopyingErrorsViewModel ErrorsViewModel { get; }

        IMobileCommand StartCopyingCommand { get; }

        IMobileCommand ShowAmountInfoCommand { get; }

        IMobileCommand ManageAccountsCommand { get; }
    }
}
