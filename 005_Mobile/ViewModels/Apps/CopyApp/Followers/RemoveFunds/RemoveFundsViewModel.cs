/*
 * Adds removing funds to the shared funds flow of FollowerFundsViewModelBase by overriding
 * validation, amount handling, sending and the analytics event. Each change of amount asks the
 * funds service whether the stop loss would be switched off and which fees apply. The answers
 * reach the screen only if no newer amount arrived while they were pending. The amount may not
 * exceed the known equity, and sending maps a failed withdrawal to an Error.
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

namespace Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds
{
    /// <summary>
    /// Moves funds from a copying back to its parent account, up to the copying's equity; shows the fees the server
    /// charges the amount and warns when the withdrawal switches the equity stop loss off.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(RemoveFundsViewModel))]
    public sealed class RemoveFundsViewModel : FollowerFundsViewModelBase, IRemoveFundsViewModel
    {
        /// <summary>
        /// Counts amount changes, so that answers for a stale amount can be recognised and dropped.
        /// </summary>
        private int _stopLossCheck;
        private string _performanceFeeString;
        private string _managementFeeString;

        public RemoveFundsViewModel(IFollower follower, FollowerFundsServices services)
            : base(follower, services)
        {
            RemoveFundsInfoTooltipCommand = Tooltip(MobileStrings.RemoveFunds, MobileStrings.Copy_RemoveFundsWarningText);
            OpenPerformanceFeeTooltipCommand = Tooltip(MobileStrings.PerformanceFee, MobileStrings.Copy_FeesToBeChargedTitle);
            OpenManagementFeeTooltipCommand = Tooltip(MobileStrings.ManagementFee, MobileStrings.Copy_FeesToBeChargedTitle);
            OpenWarningAboutDeactivateEquityStopLossTooltipCommand = Tooltip(MobileStrings.EquityStopLoss, MobileStrings.YourEquityStopLossWillBeRemoved);
            // Both fees read as a formatted zero until the first positive amount is priced.
            _performanceFeeString = _managementFeeString = Format(0);
            // The available amount is the equity, so it is raised again each time the formatted
            // equity changes.
            FormattedEquityViewModel.PropertyChanged += (sender, e) => RaisePropertyChanged(nameof(AvailableToRemoveString));
        }

        public override string AnalyticScreenId => "CopyRemoveFunds";

        public string AvailableToRemoveString => Format(Equity);

        public string PerformanceFeeString
        {
            get => _performanceFeeString;
            private set => SetProperty(ref _performanceFeeString, value);
        }

        public string ManagementFeeString
        {
            get => _managementFeeString;
            private set => SetProperty(ref _managementFeeString, value);
        }

        public bool IsWarningMessageVisible => Amount > 0;

        public ValueViewModel<bool?> IsWarningMessageAboutDeactivatedOfStopLossVisible { get; } = new ValueViewModel<bool?>(false);

        public IMobileCommand RemoveFundsCommand => MainCommand;

        public IMobileCommand RemoveFundsInfoTooltipCommand { get; }

        public IMobileCommand OpenPerformanceFeeTooltipCommand { get; }

        public IMobileCommand OpenManagementFeeTooltipCommand { get; }

        public IMobileCommand OpenWarningAboutDeactivateEquityStopLossTooltipCommand { get; }

        protected override string Validate(decimal amount)
        {
            // Unknown equity never fails. For example, with equity 500, an amount of 600 fails and
            // 500 passes.
            return Equity.HasValue && amount > Equity.Value
                ? string.Format(MobileStrings.Copy_RemoveFunds_AvailableToRemove__0, AvailableToRemoveString)
                : null;
        }

        protected override async void OnAmountChanged()
        {
            RaisePropertyChanged(nameof(IsWarningMessageVisible));
            RaisePropertyChanged(nameof(AvailableToRemoveString));
            // Taken before the awaits and compared after them. If the user types 10 and then 100,
            // the first call holds 1 while the counter is already 2, so its results are dropped.
            int check = ++_stopLossCheck;
            // An amount of zero or less makes no server calls, and yields no warning and zero
            // fees.
            bool required = Amount > 0 && await Services.FundsManagementService
                .CalculateEquityStopLossDeactivationRequiredAsync(Follower, Amount, PublicCancellationToken.None);
            (decimal Performance, decimal Management)? fees = Amount > 0
                ? await Services.FundsManagementService.CalculateFeesAsync(Follower, Amount, PublicCancellationToken.None)
                : (0, 0);
            if (check == _stopLossCheck)
            {
                IsWarningMessageAboutDeactivatedOfStopLossVisible.Value = required;
                PerformanceFeeString = Format(fees?.Performance);
                ManagementFeeString = Format(fees?.Management);
            }
        }

        protected override async Task<Error> SendAsync(decimal amount, IPublicCancellationToken cancellationToken)
        {
            WithdrawInvestmentResult result = await Services.FundsManagementService.RemoveFundsAsync(Follower, amount, cancellationToken);
            // Success gives null. A failure without an error gets an Error named after the result
            // type.
            return result.Succeed ? null : result.Error ?? new Error(nameof(WithdrawInvestmentResult));
        }

        protected override IAnalyticEvent Sent(decimal amount, IStrategyProvider s, decimal equity)
        {
            // Unknown strategy details leave the currency null.
            return new StrategyRemoveFundsEvent(s.Id, false, "Remove funds", amount, s.CreationTime, s.AllTimeRoi, s.Leverage, s.Details?.DepositCurrency,
                s.IsLive, equity);
        }

        private IMobileCommand Tooltip(string title, string content)
        {
            // Each tooltip shows a message with the given title and text.
            return new MobileCommand(() => ShowMessageAsync(title, content));
        }
    }
}
