using System;

namespace Common.Domain.Promises
{
    public interface IPromise<out TResult> where TResult : PromiseResult
    {
        bool IsCompleted { get; }

        /// <summary>
        /// Runs the callback once the result is there; at once when it already is.
        /// </summary>
        void OnCompleted(Action<TResult> callback);
    }
}
