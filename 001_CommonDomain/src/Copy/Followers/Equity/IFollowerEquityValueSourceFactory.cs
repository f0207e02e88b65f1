/*
 * Creates an equity value source for one given copying.
 */
namespace Common.Domain.Copy.Followers.Equity
{
    public interface IFollowerEquityValueSourceFactory
    {
        IFollowerEquityValueSource Create(IFollower follower);
    }
}
