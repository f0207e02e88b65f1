/*
 * Supplies the limit check, the request and the analytics event through its overrides of
 * FollowerFundsViewModelBase. The limit is the balance of the account selected in Selector, so the
 * available-funds text is refreshed whenever that selection changes.
 */
using System.Threading.Tasks;
using Common.Domain.Analytic.Events;
using Common.Domain.Analytic.Events.Copy;
using Common.Domain.Connection;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.FundsManagement;
using Common.Domain.Copy.StrategyProviders;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds
{
    /// <summary>
    /// Adds funds from the parent account to a copying; the amount may not exceed the account's
    /// balance.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(AddFundsViewModel))]
    public sealed class AddFundsViewModel : FollowerFundsViewModelBase, IAddFundsViewModel
    {
        public AddFundsViewModel(IFollower follower, FollowerFundsServices services)
            : base(follower, services)
        {
            OpenAmountTooltipCommand = new MobileCommand(() => ShowMessageAsync(MobileStrings.AddFunds, MobileStrings.Copy_AddFunds_WarningMessage));
            Selector.SelectedAccountChanged += () => RaisePropertyChanged(nameof(AvailableFundsString));
        }

        public override string AnalyticScreenId => "CopyAddFunds";

        public string AvailableFundsString => Format(Balance);

        public bool IsWarningMessageVisible => Amount > 0;

        public IMobileCommand AddFundsCommand => MainCommand;

        public IMobileCommand OpenAmountTooltipCommand { get; }

        private decimal? Balance => Selector.SelectedAccount?.Account.Balance;

        protected override string Validate(decimal amount)
        {
            // With no selected account there is no limit. Otherwise only amounts above the balance
            // fail: with a balance of 100, 100 passes and 100.01 returns the message quoting the
            // available funds.
            return Balance.HasValue && amount > Balance.Value
                ? string.Format(MobileStrings.Copy_AddFunds_AvailableFundsTemplate, AvailableFundsString)
                : null;
        }

        protected override void OnAmountChanged()
        {
            // The warning depends on Amount, so it is re-raised on each change, and it shows for
            // any amount above zero.
            RaisePropertyChanged(nameof(IsWarningMessageVisible));
        }

        protected override async Task<Error> SendAsync(decimal amount, IPublicCancellationToken cancellationToken)
        {
            DepositInvestmentResult result = await Services.FundsManagementService.AddFundsAsync(Follower, amount, cancellationToken);
            // A failure without an error object still returns a non-null Error named after the
            // result type, so a failure is never read as success.
            return result.Succeed ? null : result.Error ?? new Error(nameof(DepositInvestmentResult));
        }

        protected override IAnalyticEvent Sent(decimal amount, IStrategyProvider s, decimal equity)
        {
            // Details may be null, which leaves the deposit currency null in the event.
            return new StrategyAddFundsEvent(s.Id, s.CreationTime, s.AllTimeRoi, s.Leverage, s.Details?.DepositCurrency, s.IsLive, "Add funds", equity, amount);
        }
    }
}
