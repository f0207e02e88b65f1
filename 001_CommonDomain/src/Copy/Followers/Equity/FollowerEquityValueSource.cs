using System;

namespace Common.Domain.Copy.Followers.Equity
{
    /// <summary>
    /// The equity of one copying as last loaded; invalidated after each load of the copyings.
    /// </summary>
    public sealed class FollowerEquityValueSource : IFollowerEquityValueSource
    {
        private readonly FollowerRepository _followerRepository;
        private readonly long _followerId;

        public FollowerEquityValueSource(FollowerRepository followerRepository, long followerId)
        {
            _followerRepository = followerRepository;
            _followerId = followerId;
            _followerRepository.Reloaded += OnReloaded;
        }

        public event Action Invalidated;

        public decimal? Value => _followerRepository.Find(_followerId)?.Equity;

        public void Dispose()
        {
            _followerRepository.Reloaded -= OnReloaded;
        }

        private void OnReloaded()
        {
            Invalidated?.Invoke();
        }
    }
}
