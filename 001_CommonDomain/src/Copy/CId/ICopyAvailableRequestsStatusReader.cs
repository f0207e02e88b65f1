using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.CId
{
    public interface ICopyAvailableRequestsStatusReader
    {
        bool FollowersRequestsAllowed { get; }

        /// <summary>
        /// Completes once follower requests are allowed; cancelling the token cancels the wait.
        /// </summary>
        Task FollowersRequestsAllowedAsync(IPublicCancellationToken cancellationToken);
    }
}
