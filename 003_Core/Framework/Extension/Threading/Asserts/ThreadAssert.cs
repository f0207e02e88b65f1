using System;
using System.Threading;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Core.Framework.Extension.Threading.Asserts
{
    /// <summary>
    /// Reports code that runs on the wrong thread. The main thread is the one the main thread
    /// dispatcher runs on; until it is known every thread passes.
    /// </summary>
    public static class ThreadAssert
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ThreadAssert));
        private static int _mainThreadId;

        public static bool IsMainThreadKnown => Volatile.Read(ref _mainThreadId) != 0;

        /// <summary>True on the main thread, and on every thread while the main thread is not known yet.</summary>
        public static bool IsMainThread => !IsMainThreadKnown || Volatile.Read(ref _mainThreadId) == Environment.CurrentManagedThreadId;

        /// <summary>Makes the calling thread the main thread.</summary>
        public static void SetCurrentThreadAsMain()
        {
            Volatile.Write(ref _mainThreadId, Environment.CurrentManagedThreadId);
        }

        public static void IsMain()
        {
            if (!IsMainThread)
            {
                _logger.DevError($"Expected the main thread but ran on thread {Environment.CurrentManagedThreadId}: {Environment.StackTrace}");
            }
        }
    }
}
