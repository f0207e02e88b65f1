using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.Performance
{
    public interface IFollowerPerformanceRepository
    {
        /// <summary>
        /// Null when the copy trading service could not be asked.
        /// </summary>
        Task<FollowerPerformance> GetPerformanceAsync(IFollower follower, IPublicCancellationToken cancellationToken);
    }
}
