/*
 * Edits a follower's equity stop loss. The amount starts at the current threshold, or zero when
 * there is none. Validate rejects negative values and values at or above the current equity.
 * SendAsync sends the amount as the threshold, or null for zero, to the stop loss service. Sent
 * reports a set event with the new amount, or a removed event with the threshold the screen opened
 * with.
 */
using System.Threading.Tasks;
using Common.Domain.Analytic.Events;
using Common.Domain.Analytic.Events.Copy;
using Common.Domain.Connection;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Common.Domain.Copy.StrategyProviders;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.LocalizedStrings;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss
{
    /// <summary>
    /// Sets the equity below which the copying stops; zero switches the stop loss off.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(SetEquityStopLossViewModel))]
    public sealed class SetEquityStopLossViewModel : FollowerFundsViewModelBase
    {
        private readonly decimal _previousThreshold;

        public SetEquityStopLossViewModel(IFollower follower, FollowerFundsServices services)
            : base(follower, services)
        {
            Amount = follower.EquityStopLossThreshold ?? 0;
            // Captured once so the removal event can report the threshold that was in force before
            // editing, even after Amount changes.
            _previousThreshold = Amount;
        }

        public override string AnalyticScreenId => "CopySetEquityStopLoss";

        public IMobileCommand SetEquityStopLossCommand => MainCommand;

        /// <summary>
        /// Unlike restarting, zero is accepted here because it clears the stop loss.
        /// </summary>
        protected override bool CanSend => !Errors.HasErrors;

        protected override string Validate(decimal amount)
        {
            // Example with equity 1000: -1 and 1000 fail, while 999 and 0 pass. With no known
            // equity, only negative values fail.
            return amount < 0 || Equity.HasValue && amount >= Equity.Value ? string.Format(MobileStrings.Copy_AddFunds_EquityTemplate, Format(Equity)) : null;
        }

        protected override async Task<Error> SendAsync(decimal amount, IPublicCancellationToken cancellationToken)
        {
            // A service result with any code other than Success becomes an Error named after that
            // code.
            SetEquityThresholdResult result = await Services.SetEquityStopLossService.SetAsync(amount > 0 ? amount : (decimal?)null, Follower, cancellationToken);
            return result.Code == SetEquityThresholdResultCode.Success ? null : new Error(result.Code.ToString());
        }

        protected override IAnalyticEvent Sent(decimal amount, IStrategyProvider s, decimal equity)
        {
            return amount > 0
                ? new StrategyEquityStopLossSetEvent(s.Id, s.CreationTime, s.AllTimeRoi, s.Leverage, s.Details?.DepositCurrency, s.IsLive, "Set", equity, amount)
                : new StrategyEquityStopLossRemovedEvent(s.Id, s.CreationTime, s.AllTimeRoi, s.Leverage, s.Details?.DepositCurrency, s.IsLive, "Remove", equity,
                    _previousThreshold);
        }
    }
}
