using System;
using System.Threading;
using System.Threading.Tasks;

namespace Core.Framework.Extension.Tasks
{
    /// <summary>
    /// Starts work on a task scheduler; an interface so tests can run it inline.
    /// </summary>
    public interface ITaskFactory
    {
        Task<T> StartNew<T>(Func<T> function, CancellationToken cancellationToken, TaskScheduler scheduler);
    }
}
