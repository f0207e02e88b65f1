using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Copy.Followers.Equity
{
    public interface IFollowerEquityProvider
    {
        /// <summary>
        /// Null when the equity cannot be found out.
        /// </summary>
        Task<decimal?> GetFollowerEquityAsync(IFollower follower, IPublicCancellationToken cancellationToken);
    }
}
