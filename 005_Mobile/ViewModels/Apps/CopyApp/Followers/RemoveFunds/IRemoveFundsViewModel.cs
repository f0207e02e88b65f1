/*
 * The contract for the remove funds screen. It exposes the chosen amount, the equity available to
 * remove, the fees charged on that amount, the warnings about the withdrawal, and the send and
 * tooltip commands.
 */
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds
{
    /// <summary>
    /// Moves funds from a copying back to its parent account.
    /// </summary>
    public interface IRemoveFundsViewModel : INavigatableViewModel, IViewModelWithValidation
    {
        bool IsInitialized { get; }

        IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }

        IAccountSelectorViewModel AccountSelectorViewModel { get; }

        /// <summary>
        /// The amount to move back to the parent account, in the copying's deposit currency.
        /// </summary>
        decimal Amount { get; set; }

        ValueViewModel<int> CurrencyDigitsViewModel { get; }

        ValueViewModel<string> CurrencyNameViewModel { get; }

        ValueViewModel<string> FormattedEquityViewModel { get; }

        string AvailableToRemoveString { get; }

        string PerformanceFeeString { get; }

        string ManagementFeeString { get; }

        /// <summary>
        /// In RemoveFundsViewModel this is true for any positive amount.
        /// </summary>
        bool IsWarningMessageVisible { get; }

        /// <summary>
        /// Starts false and becomes true when the server reports that this amount would switch the
        /// equity stop loss off.
        /// </summary>
        ValueViewModel<bool?> IsWarningMessageAboutDeactivatedOfStopLossVisible { get; }

        /// <summary>
        /// Sends the withdrawal after validation.
        /// </summary>
        IMobileCommand RemoveFundsCommand { get; }

        IMobileCommand RemoveFundsInfoTooltipCommand { get; }

        IMobileCommand OpenPerformanceFeeTooltipCommand { get; }

        IMobileCommand OpenManagementFeeTooltipCommand { get; }

        IMobileCommand OpenWarningAboutDeactivateEquityStopLossTooltipCommand { get; }
    }
}
