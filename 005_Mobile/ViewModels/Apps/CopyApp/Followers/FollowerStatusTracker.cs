using System;
using System.Collections.Generic;
using Common.Domain.Copy.Followers.CopyingManagement;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.CopyApp.Followers
{
    /// <summary>
    /// The copying state of each follower as the user starts, stops and restarts copyings; a follower
    /// not heard of is copying.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(FollowerStatusTracker))]
    public sealed class FollowerStatusTracker
    {
        private readonly Dictionary<long, CopyingStatus> _statuses = new Dictionary<long, CopyingStatus>();

        public FollowerStatusTracker(ICopyingManagementEventSource eventSource)
        {
            eventSource.CopyingStarted += (id, deposit) => Set(id, CopyingStatus.Replicating);
            eventSource.CopyingStopped += id => Set(id, CopyingStatus.Stopped);
            eventSource.CopyingRestarted += id => Set(id, CopyingStatus.Replicating);
        }

        public event Action<long> StatusChanged;

        public CopyingStatus GetStatus(long followerId)
        {
            return _statuses.TryGetValue(followerId, out CopyingStatus status) ? status : CopyingStatus.Replicating;
        }

        public void Set(long followerId, CopyingStatus status)
        {
            _statuses[followerId] = status;
            StatusChanged?.Invoke(followerId);
        }
    }
}
