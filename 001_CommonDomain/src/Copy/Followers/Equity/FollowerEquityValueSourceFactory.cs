/*
 * Single-instance factory that creates a new FollowerEquityValueSource for the given copying.
 * Every source it creates shares the FollowerRepository the container supplied.
 */
using Core.Container.Attributes;

namespace Common.Domain.Copy.Followers.Equity
{
    [Export(InstanceKind.SingleInstance, typeof(IFollowerEquityValueSourceFactory))]
    public class FollowerEquityValueSourceFactory : IFollowerEquityValueSourceFactory
    {
        private readonly FollowerRepository _followerRepository;

        public FollowerEquityValueSourceFactory(FollowerRepository followerRepository)
        {
            _followerRepository = followerRepository;
        }

        public IFollowerEquityValueSource Create(IFollower follower)
        {
            return new FollowerEquityValueSource(_followerRepository, follower);
        }
    }
}
