/*
 * Carries the server reply to a start copying request: either an error, or on success the new
 * strategy follower id.
 */
namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying
{
    using Connection;
    using Connection.Promises;

    public class StartCopyingResult : ServerResult
    {
        public StartCopyingResult(Error error)
            : base(error)
        {
        }

        public StartCopyingResult(long strategyFollowerId)
        {
            StrategyFollowerId = strategyFollowerId;
        }

        public long StrategyFollowerId { get; }
    }
}
