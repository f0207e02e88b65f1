using System.Threading.Tasks;
using Common.Domain.Connection;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.SetEquityStopLoss
{
    /// <summary>
    /// Sets the equity below which the copying stops; zero switches the stop loss off.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(SetEquityStopLossViewModel))]
    public sealed class SetEquityStopLossViewModel : FollowerFundsViewModelBase
    {
        public SetEquityStopLossViewModel(IFollower follower, FollowerFundsServices services)
            : base(follower, services)
        {
            Amount = follower.EquityStopLossThreshold ?? 0;
        }

        public override string AnalyticScreenId => "CopySetEquityStopLoss";

        public IMobileCommand SetEquityStopLossCommand => MainCommand;

        protected override bool CanSend => !Errors.HasErrors;

        protected override string Validate(decimal amount)
        {
            return amount < 0 || Equity.HasValue && amount >= Equity.Value ? SetEquityThresholdResultCode.ThresholdTooHigh.ToString() : null;
        }

        protected override async Task<Error> SendAsync(decimal amount, IPublicCancellationToken cancellationToken)
        {
            SetEquityThresholdResult result = await Services.SetEquityStopLossService.SetAsync(amount > 0 ? amount : (decimal?)null, Follower, cancellationToken);
            return result.Code == SetEquityThresholdResultCode.Success ? null : new Error(result.Code.ToString());
        }
    }
}
