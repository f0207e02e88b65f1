using System;

namespace Core.Framework.Extension.Threading.Asserts
{
    /// <summary>
    /// Tells whether code runs on one given managed thread.
    /// </summary>
    public sealed class CheckThreadStrategy
    {
        public CheckThreadStrategy(int threadId)
        {
            ThreadId = threadId;
        }

        public int ThreadId { get; }

        public bool IsCurrentThread => Environment.CurrentManagedThreadId == ThreadId;
    }
}
