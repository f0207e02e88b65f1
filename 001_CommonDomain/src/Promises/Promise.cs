/*
 * One-shot completion holder: callbacks registered before completion are queued, and those
 * registered after run at once with the stored result.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.Promises
{
    public class Promise<TResult> : IPromise<TResult> where TResult : PromiseResult
    {
        private readonly object _sync = new object();
        private readonly List<Action<TResult>> _callbacks = new List<Action<TResult>>();
        private TResult _result;

        public bool IsCompleted { get; private set; }

        public TResult Result => _result;

        public void OnCompleted(Action<TResult> callback)
        {
            lock (_sync)
            {
                // Checking and queuing under one lock keeps a callback from being lost to a
                // concurrent RaiseCompleted.
                if (!IsCompleted)
                {
                    _callbacks.Add(callback);
                    return;
                }
            }

            callback(_result);
        }

        public void RaiseCompleted(TResult result)
        {
            Action<TResult>[] callbacks;
            lock (_sync)
            {
                // Only the first result counts; later calls are ignored and their results dropped.
                if (IsCompleted)
                    return;
                _result = result;
                IsCompleted = true;
                callbacks = _callbacks.ToArray();
                _callbacks.Clear();
            }

            // Callbacks run outside the lock on the completing thread, so one may register further
            // callbacks without deadlock.
            foreach (Action<TResult> callback in callbacks)
                callback(result);
        }
    }
}
