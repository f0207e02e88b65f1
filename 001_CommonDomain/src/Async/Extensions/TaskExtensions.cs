using System;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Promises;

namespace Common.Domain.Async.Extensions
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Runs the action when the task completes with a succeeded result, on the caller's
        /// synchronization context when there is one; failures and cancellation are ignored.
        /// </summary>
        public static Task OnSuccess<TResult>(this Task<TResult> task, Action<TResult> action) where TResult : PromiseResult
        {
            TaskScheduler scheduler = SynchronizationContext.Current != null
                ? TaskScheduler.FromCurrentSynchronizationContext()
                : TaskScheduler.Current;
            return task.ContinueWith(t =>
            {
                if (t.Status == TaskStatus.RanToCompletion && t.Result != null && t.Result.Succeed)
                    action(t.Result);
            }, CancellationToken.None, TaskContinuationOptions.None, scheduler);
        }
    }
}
