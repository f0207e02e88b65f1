using System;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Runs queued steps one by one on the UI thread, one step per looper turn; a step that has run
    /// once is never queued again under the same key.
    /// </summary>
    public interface IOneTimeOperationScheduler
    {
        /// <summary>
        /// Queues <paramref name="operation"/> unless the step <paramref name="operationKey"/> has
        /// already run; a step whose token is cancelled before its turn is dropped and may be queued again.
        /// </summary>
        void EnqueueIfNotDone(Action operation, string operationKey, IPublicCancellationToken cancellationToken);
    }
}
