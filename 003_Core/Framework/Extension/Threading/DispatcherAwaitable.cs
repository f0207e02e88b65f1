/*
 * An awaitable whose awaiter always suspends and posts the continuation to the dispatcher at
 * Normal priority.
 */
using System;
using System.Runtime.CompilerServices;

namespace Core.Framework.Extension.Threading
{
    /// <summary>
    /// Awaiting it moves the rest of the method onto a dispatcher's thread.
    /// </summary>
    public readonly struct DispatcherAwaitable
    {
        private readonly IThreadDispatcher _dispatcher;

        public DispatcherAwaitable(IThreadDispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public Awaiter GetAwaiter() => new Awaiter(_dispatcher);

        public readonly struct Awaiter : INotifyCompletion
        {
            private readonly IThreadDispatcher _dispatcher;

            public Awaiter(IThreadDispatcher dispatcher)
            {
                _dispatcher = dispatcher;
            }

            /// <summary>
            /// Always false, so awaiting yields even when the code is already on the dispatcher's
            /// thread.
            /// </summary>
            public bool IsCompleted => false;

            public void OnCompleted(Action continuation)
            {
                // The returned task is dropped; the continuation's outcome shows up in the
                // awaiting method's own task.
                _dispatcher.ExecuteAsync(continuation, DispatcherPriority.Normal);
            }

            /// <summary>
            /// Nothing to return or rethrow: resuming is itself the result.
            /// </summary>
            public void GetResult()
            {
            }
        }
    }
}
