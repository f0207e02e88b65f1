/*
 * Async operation started with an optional state object, cancellable and disposable, with
 * IsCompleted to check.
 */
using System;

namespace Common.Domain.Async
{
    public interface ISingularAsyncOperation : IDisposable
    {
        bool IsCompleted { get; }

        void Start(object state = null);

        void Cancel();
    }
}
