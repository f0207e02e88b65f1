/*
 * Publishes copying lifecycle notifications. Callers such as CopyingManagementService invoke the
 * Raise methods after a server request succeeds. Subscribers to the three events receive the
 * follower id, plus the deposit for a start. The container shares one instance as a singleton.
 */
namespace Common.Domain.Copy.Followers.CopyingManagement
{
    using System;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Extensions;

    [Export(
        InstanceKind.Singleton,
        "Copy",
        new[] { typeof(ICopyingManagementEventSource) })]
    public class CopyingManagementEventSource : ICopyingManagementEventSource
    {
        public event Action<long, decimal> CopyingStarted;
        public event Action<long> CopyingStopped;
        public event Action<long> CopyingRestarted;

        public void RaiseCopyingStarted(long followerId, decimal deposit)
        {
            CopyingStarted.Raise(followerId, deposit);
        }

        public void RaiseCopyingStopped(long followerId)
        {
            CopyingStopped.Raise(followerId);
        }

        public void RaiseCopyingRestarted(long followerId)
        {
            CopyingRestarted.Raise(followerId);
        }
    }
}
