using System;
using Core.Framework.Extension.Threading;

namespace Mobile.Infrastructure.Threading
{
    /// <summary>
    /// Prioritised dispatching over the UI thread's executor.
    /// </summary>
    public sealed class UIThreadDispatcher : ThreadDispatcher
    {
        public UIThreadDispatcher(IUIThreadExecutor executor)
            : base(executor.Execute, () => executor.ThreadId == Environment.CurrentManagedThreadId)
        {
        }
    }
}
