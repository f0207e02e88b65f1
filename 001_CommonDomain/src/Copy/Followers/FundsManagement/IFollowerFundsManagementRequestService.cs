using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.FundsManagement
{
    public interface IFollowerFundsManagementRequestService : IReadyStatusProvider
    {
        Task<DepositInvestmentResult> SendAddFundsRequestAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken);

        Task<WithdrawInvestmentResult> SendRemoveFundsRequestAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken);

        /// <summary>The fees the server would charge a withdrawal of the amount; null when it could not be asked.</summary>
        Task<(decimal Performance, decimal Management)?> SendFeesRequestAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken);
    }
}
