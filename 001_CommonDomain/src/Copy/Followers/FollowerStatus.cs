/*
 * States of a copying. Follower itself reports only Replicating or Stopped.
 */
namespace Common.Domain.Copy.Followers
{
    public enum FollowerStatus
    {
        Replicating,
        Updating,
        Stopping,
        Stopped
    }
}
