using System;
using Core.Framework.Extension.Threading;

namespace Mobile.Infrastructure.Threading
{
    /// <summary>
    /// Prioritised dispatching over the main thread's executor.
    /// </summary>
    public sealed class MainThreadDispatcher : ThreadDispatcher
    {
        public MainThreadDispatcher(IMainThreadExecutor executor)
            : base(executor.Execute, () => executor.ThreadId == Environment.CurrentManagedThreadId)
        {
        }
    }
}
