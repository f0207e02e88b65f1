using System;

namespace Mobile.Infrastructure.Threading
{
    /// <summary>
    /// Queues actions to one thread.
    /// </summary>
    public interface IThreadExecutor
    {
        /// <summary>
        /// The managed id of the thread, once known.
        /// </summary>
        int? ThreadId { get; }

        void Execute(Action action);
    }
}
