/*
 * Asserts that code runs on one named thread by asking a replaceable strategy; a mismatch is
 * logged with the thread id and stack trace and is never thrown.
 */
using System;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Core.Framework.Extension.Threading.Asserts
{
    /// <summary>
    /// Checks one named thread. Until the thread is known every thread passes.
    /// </summary>
    public abstract class ThreadAssertBase
    {
        /// <summary>
        /// Static, so every subclass logs through this one logger.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ThreadAssert));
        private readonly string _threadName;
        /// <summary>
        /// Volatile, so a strategy set on one thread is seen by checks running on other threads.
        /// </summary>
        private volatile CheckThreadStrategy _strategy;

        protected ThreadAssertBase(string threadName)
        {
            _threadName = threadName;
        }

        public bool IsCurrentThread => _strategy?.IsCurrentThread ?? true;

        public void SetStrategy(CheckThreadStrategy strategy)
        {
            _strategy = strategy;
        }

        public void Check()
        {
            if (!IsCurrentThread)
            {
                _logger.DevError($"Expected the {_threadName} thread but ran on thread {Environment.CurrentManagedThreadId}: {Environment.StackTrace}");
            }
        }
    }
}
