using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Core.Framework.Extension.Threading
{
    public static class ThreadDispatcherExtensions
    {
        /// <summary>Runs the action on the dispatcher's thread unless the system token is canceled first.</summary>
        public static Task ExecuteAsync(this IThreadDispatcher dispatcher, Action action, DispatcherPriority priority = DispatcherPriority.Normal, CancellationToken cancellationToken = default)
        {
            return dispatcher.ExecuteAsync(action, priority, new PublicCancellationToken(cancellationToken));
        }
    }
}
