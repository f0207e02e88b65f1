using System.Threading.Tasks;
using Common.Domain.CId.Account;
using Common.Domain.Copy.Followers.CopyingManagement.RestartCopying;
using Common.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Common.Domain.Copy.StrategyProviders;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.CopyingManagement
{
    public interface ICopyingManagementService
    {
        Task<StartCopyingResult> StartCopyingAsync(IStrategyProvider strategyProvider, decimal deposit, decimal equityStopLossValue,
            ICIdTraderAccount cIdTraderAccount, IPublicCancellationToken cancellationToken);

        Task<bool> StopCopyingAsync(IFollower follower, IPublicCancellationToken cancellationToken);

        Task<RestartCopyingResult> RestartCopyingAsync(IFollower follower, ICIdTraderAccount cIdTraderAccount, decimal equityStopLoss,
            IPublicCancellationToken cancellationToken);
    }
}
