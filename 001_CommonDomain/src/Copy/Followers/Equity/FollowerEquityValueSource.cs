using System;

namespace Common.Domain.Copy.Followers.Equity
{
    /// <summary>
    /// The equity of one copying as last loaded; invalidated after each load of the copyings and each change of the copying
    /// (the periodic loads tell only the copyings that changed).
    /// </summary>
    public sealed class FollowerEquityValueSource : IFollowerEquityValueSource
    {
        private readonly FollowerRepository _followerRepository;
        private readonly IFollower _follower;
        private readonly long _followerId;

        public FollowerEquityValueSource(FollowerRepository followerRepository, IFollower follower)
        {
            _followerRepository = followerRepository;
            _follower = follower;
            _followerId = follower.Id;
            _followerRepository.Reloaded += OnReloaded;
            _follower.Updated += OnReloaded;
        }

        public event Action Invalidated;

        public decimal? Value => _followerRepository.Find(_followerId)?.Equity;

        public void Dispose()
        {
            _followerRepository.Reloaded -= OnReloaded;
            _follower.Updated -= OnReloaded;
        }

        private void OnReloaded()
        {
            Invalidated?.Invoke();
        }
    }
}
