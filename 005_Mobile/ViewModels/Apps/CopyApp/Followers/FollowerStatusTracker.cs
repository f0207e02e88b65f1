/*
 * Holds the copying state of each follower as start, stop and restart events arrive, plus any
 * state set directly through Set. A follower with no recorded entry falls back to the repository's
 * status. It is a single instance, so every view model reads and hears the same states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Copy.Followers;
using Common.Domain.Copy.Followers.CopyingManagement;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    /// <summary>
    /// The copying state of each follower as the user starts, stops and restarts copyings; a follower
    /// not heard of is as the copy trading service last told.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(FollowerStatusTracker))]
    public sealed class FollowerStatusTracker
    {
        /// <summary>
        /// Entries are never removed. Once a follower has an entry, that entry wins over the
        /// repository.
        /// </summary>
        private readonly Dictionary<long, CopyingStatus> _statuses = new Dictionary<long, CopyingStatus>();
        private readonly IFollowerRepository _followerRepository;

        public FollowerStatusTracker(ICopyingManagementEventSource eventSource, IFollowerRepository followerRepository)
        {
            _followerRepository = followerRepository;
            // The deposit amount that comes with the start event is not used.
            eventSource.CopyingStarted += (id, deposit) => Set(id, CopyingStatus.Replicating);
            eventSource.CopyingStopped += id => Set(id, CopyingStatus.Stopped);
            eventSource.CopyingRestarted += id => Set(id, CopyingStatus.Replicating);
        }

        public event Action<long> StatusChanged;

        public CopyingStatus GetStatus(long followerId)
        {
            if (_statuses.TryGetValue(followerId, out CopyingStatus status))
            {
                return status;
            }

            IFollower follower = _followerRepository.Followers.FirstOrDefault(f => f.Id == followerId);
            // Only a repository status of Stopped maps to Stopped. A follower that is missing from
            // the repository, or has any other status, reads as Replicating.
            return follower?.Status == FollowerStatus.Stopped ? CopyingStatus.Stopped : CopyingStatus.Replicating;
        }

        /// <summary>
        /// Overwrites any earlier entry and notifies every listener with the id. Listeners filter
        /// by id themselves.
        /// </summary>
        public void Set(long followerId, CopyingStatus status)
        {
            _statuses[followerId] = status;
            StatusChanged?.Invoke(followerId);
        }
    }
}
