/*
 * Declares what the restart-copying screen binds to: the strategy title, the parent account to
 * fund from, the amount with the currency digits, name and equity shown beside it, the available
 * funds text, the fees, the rule warnings and errors, and the restart and tooltip commands.
 */
using Mobile.ViewModels.Apps;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying
{
    /// <summary>
    /// Restarts a stopped copying, optionally adding funds.
    /// </summary>
    public interface IRestartCopyingViewModel : INavigatableViewModel, IViewModelWithValidation
    {
        bool IsInitialized { get; }

        IStrategyProviderTitleViewModel StrategyProviderTitleViewModel { get; }

        IAccountSelectorViewModel AccountSelectorViewModel { get; }

        /// <summary>
        /// The amount to add on restart; the implementation below enables restarting only when it
        /// is above zero.
        /// </summary>
        decimal Amount { get; set; }

        ValueViewModel<int> CurrencyDigitsViewModel { get; }

        ValueViewModel<string> CurrencyNameViewModel { get; }

        ValueViewModel<string> FormattedEquityViewModel { get; }

        string AvailableFundsString { get; }

        IStartCopyingFeesViewModel FeesViewModel { get; }

        IRestartCopyingWarningsViewModel WarningsViewModel { get; }

        IStartCopyingErrorsViewModel ErrorsViewModel { get; }

        IMobileCommand RestartCopyingCommand { get; }

        IMobileCommand OpenAmountTooltipCommand { get; }
    }
}
