/*
 * Starts a function on a chosen scheduler.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Core.Framework.Extension.Tasks
{
    public sealed class SchedulerTaskFactory : ITaskFactory
    {
        public Task<T> StartNew<T>(Func<T> function, CancellationToken cancellationToken, TaskScheduler scheduler)
        {
            // DenyChildAttach stops tasks started inside the function from attaching, so the task
            // ends when the function returns.
            return Task.Factory.StartNew(function, cancellationToken, TaskCreationOptions.DenyChildAttach, scheduler);
        }
    }
}
