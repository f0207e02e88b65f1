using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.FundsManagement
{
    public interface IFollowerFundsManagementService : IReadyStatusProviderExtended
    {
        /// <summary>
        /// True when withdrawing the amount would bring equity to or below the equity floor.
        /// </summary>
        Task<bool> CalculateEquityStopLossDeactivationRequiredAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken);

        Task<DepositInvestmentResult> AddFundsAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken);

        /// <summary>
        /// Clears the equity floor first when the withdrawal would breach it.
        /// </summary>
        Task<WithdrawInvestmentResult> RemoveFundsAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken);

        /// <summary>
        /// The performance and management fees a withdrawal of the amount is charged; null when the server could not be asked.
        /// </summary>
        Task<(decimal Performance, decimal Management)?> CalculateFeesAsync(IFollower follower, decimal amount, IPublicCancellationToken cancellationToken);
    }
}
