/*
 * The base class supplies the selector, amount, error list and main command, and this class fills
 * in its hooks. Validate yields the amount's error text, CanSend gates the main command, and
 * SendAsync passes the follower, the selected account, the amount and the current equity stop loss
 * to the copying management service. Sent builds the analytics event. A CopyRulesViewModel wraps
 * the restart validator made for this follower and selector, and each change in it makes the main
 * command re-query CanSend.
 */
using System.Threading.Tasks;
using Common.Domain.Analytic.Events;
using Common.Domain.Analytic.Events.Copy;
using Common.Domain.CId.Account;
using Common.Domain.Connection;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Common.Domain.Copy.StrategyProviders;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RestartCopying
{
    /// <summary>
    /// Restarts a stopped copying from the chosen parent account with the typed amount; allowed only while the copying
    /// rules pass, the account's balance covers the amount and the amount reaches the strategy's minimum investment.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(RestartCopyingViewModel))]
    public sealed class RestartCopyingViewModel : FollowerFundsViewModelBase, IRestartCopyingViewModel
    {
        private readonly CopyRulesViewModel _rules;

        public RestartCopyingViewModel(
            IFollower follower,
            FollowerFundsServices services,
            IFactory<IFollower, ISelectedAccountProvider, ICanRestartCopyValidator> validatorFactory)
            : base(follower, services, anyParentAccount: true)
        {
            _rules = new CopyRulesViewModel(validatorFactory.Create(follower, Selector));
            FeesViewModel = StartCopyingFeesViewModel.For(follower.StrategyProvider);
            // Rule changes alter CanSend, so the command must re-query it; without this handler
            // the button would keep its old enabled state.
            _rules.CanStartCopyChanged += MainCommand.RaiseCanExecuteChanged;
            // The shown balance belongs to the selected account, so a new selection must refresh
            // that text.
            Selector.SelectedAccountChanged += () => RaisePropertyChanged(nameof(AvailableFundsString));
            OpenAmountTooltipCommand = new MobileCommand(() => ShowMessageAsync(MobileStrings.RestartCopying, MobileStrings.Copy_AddFunds_WarningMessage));
        }

        public override string AnalyticScreenId => "CopyRestartCopying";

        public string AvailableFundsString => Format(Selector.SelectedAccount?.Account.Balance);

        public IStartCopyingFeesViewModel FeesViewModel { get; }

        public IRestartCopyingWarningsViewModel WarningsViewModel => _rules;

        public IStartCopyingErrorsViewModel ErrorsViewModel => _rules;

        public IMobileCommand RestartCopyingCommand => MainCommand;

        public IMobileCommand OpenAmountTooltipCommand { get; }

        /// <summary>
        /// Example: amount 50 with passing rules and no error text enables the command, while
        /// amount 0 never does, even with no error.
        /// </summary>
        protected override bool CanSend => Amount > 0 && _rules.CanStartCopy && !Errors.HasErrors;

        public override void Dispose()
        {
            // Releasing the rules also unsubscribes from the validator and disposes it, before the
            // base cleanup runs.
            _rules.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Returns the amount's error text, or null when it is acceptable. Example with balance 100
        /// and minimum investment 20: -5 or 150 gives the available-funds text, 10 gives the
        /// minimum-investment text, and 0 or 50 gives null. With no account selected, only the
        /// negative and minimum checks apply.
        /// </summary>
        protected override string Validate(decimal amount)
        {
            decimal? balance = Selector.SelectedAccount?.Account.Balance;
            return amount < 0 || balance.HasValue && amount > balance.Value
                ? string.Format(MobileStrings.Copy_AddFunds_AvailableFundsTemplate, AvailableFundsString)
                : amount > 0 && amount < Follower.StrategyProvider.MinInvestment
                    ? $"{MobileStrings.Copy_MinimumInvestment}: {FeesViewModel.MinInvestmentString}"
                    : null;
        }

        protected override async Task<Error> SendAsync(decimal amount, IPublicCancellationToken cancellationToken)
        {
            // Null when nothing is selected, and it is passed on unchanged.
            ICIdTraderAccount account = Selector.SelectedAccount?.Account;
            // A follower with no equity stop loss sends zero as its threshold.
            RestartCopyingResult result = await Services.CopyingManagementService.RestartCopyingAsync(
                Follower, account, amount, Follower.EquityStopLossThreshold ?? 0, cancellationToken);
            if (!result.Succeed)
            {
                // A failed result without its own error still yields a non-null Error, so a null
                // return always means success.
                return result.Error ?? new Error(nameof(RestartCopyingResult));
            }

            // On success the follower's tracked status is set to replicating before null reports
            // success.
            Services.StatusTracker.Set(Follower.Id, CopyingStatus.Replicating);
            return null;
        }

        protected override IAnalyticEvent Sent(decimal amount, IStrategyProvider s, decimal equity)
        {
            // Records the strategy's data together with the equity given by the caller.
            return new CopyingRestartedEvent(s.Id, s.CreationTime, s.AllTimeRoi, s.Leverage, s.Details?.DepositCurrency, s.IsLive, equity);
        }
    }
}
