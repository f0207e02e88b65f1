/*
 * Lets any holder raise copying started, stopped and restarted notifications by follower id; each
 * Raise method fires the matching event.
 */
using System;

namespace Common.Domain.Copy.Followers.CopyingManagement
{
    public interface ICopyingManagementEventSource
    {
        /// <summary>
        /// Follower id and deposit.
        /// </summary>
        event Action<long, decimal> CopyingStarted;

        event Action<long> CopyingStopped;

        event Action<long> CopyingRestarted;

        void RaiseCopyingStarted(long followerId, decimal deposit);

        void RaiseCopyingStopped(long followerId);

        void RaiseCopyingRestarted(long followerId);
    }
}
