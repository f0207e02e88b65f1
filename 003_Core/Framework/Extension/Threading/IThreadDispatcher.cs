using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Core.Framework.Extension.Threading
{
    /// <summary>
    /// Runs work on one thread. The returned task ends when the work has run there, and is
    /// canceled when the token is canceled before the work starts.
    /// </summary>
    public interface IThreadDispatcher
    {
        Task ExecuteAsync(Action action, DispatcherPriority priority = DispatcherPriority.Normal, IPublicCancellationToken cancellationToken = null);

        Task ExecuteAsync(Func<Task> action, DispatcherPriority priority = DispatcherPriority.Normal, IPublicCancellationToken cancellationToken = null);

        /// <summary>Awaiting the result continues on the dispatcher's thread, after the work already queued.</summary>
        DispatcherAwaitable YieldAsync();
    }
}
