/*
 * Schedules an action, taking a CancellationToken with it.
 */
using System;
using System.Threading;

namespace Mobile.Droid.miriNex.Infrastructure
{
    public interface IChoreographer
    {
        void Schedule(Action action, CancellationToken cancellationToken);
    }
}
