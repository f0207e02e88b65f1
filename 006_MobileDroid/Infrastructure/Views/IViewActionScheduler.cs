/*
 * Runs a view action at once or later by inflate priority, cancellable by token.
 */
using System;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Droid.Infrastructure.Views
{
    public interface IViewActionScheduler
    {
        void InvokeOrSchedule(Action action, InflatePriority inflatePriority, IPublicCancellationToken cancellationToken);
    }
}
