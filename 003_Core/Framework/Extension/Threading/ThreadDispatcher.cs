/*
 * Turns a platform post function and a thread check into a priority dispatcher. ExecuteAsync wraps
 * the work in Run, queues it under _sync and posts one RunNext; each RunNext runs the item that is
 * most urgent at that moment, and Run settles the task returned to the caller.
 */
using Core.Framework.Extension.Application.Instrumentation.Log;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Core.Framework.Extension.Threading
{
    /// <summary>
    /// A dispatcher over a thread's executor: keeps pending work by priority and hands the executor
    /// one step at a time, each step running the most urgent work pending then.
    /// </summary>
    public class ThreadDispatcher : IMainThreadDispatcher, IUIThreadDispatcher
    {
        private readonly Action<Action> _post;
        private readonly Func<bool> _isCurrentThread;
        /// <summary>
        /// Holds one queue per priority value from 0 up to High; a larger value is more urgent,
        /// because RunNext scans from the top down.
        /// </summary>
        private readonly Queue<Action>[] _queues;
        private readonly object _sync = new object();

        /// <param name="post">Runs an action later on the dispatcher's thread.</param>
        /// <param name="isCurrentThread">Tells whether the caller already is on that thread.</param>
        public ThreadDispatcher(Action<Action> post, Func<bool> isCurrentThread)
        {
            _post = post;
            _isCurrentThread = isCurrentThread;
            _queues = new Queue<Action>[(int)DispatcherPriority.High + 1];
            for (int i = 0; i < _queues.Length; i++)
            {
                _queues[i] = new Queue<Action>();
            }
        }

        public Task ExecuteAsync(Action action, DispatcherPriority priority = DispatcherPriority.Normal, IPublicCancellationToken cancellationToken = null)
        {
            // The sync overload uses the async path, so Run catches an exception from action in
            // the same way.
            return ExecuteAsync(() =>
            {
                action();
                return Task.CompletedTask;
            }, priority, cancellationToken);
        }

        public Task ExecuteAsync(Func<Task> action, DispatcherPriority priority = DispatcherPriority.Normal, IPublicCancellationToken cancellationToken = null)
        {
            // RunContinuationsAsynchronously keeps the caller's awaits from running inline inside
            // the step that settles the task.
            var completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Action work = () => Run(action, cancellationToken, completion);

            if (priority == DispatcherPriority.Auto)
            {
                // Auto runs the work inline when already on the thread, ahead of any pending High
                // work; from any other thread it becomes Normal.
                if (_isCurrentThread())
                {
                    work();
                    return completion.Task;
                }

                priority = DispatcherPriority.Normal;
            }

            lock (_sync)
            {
                _queues[(int)priority].Enqueue(work);
            }

            // Posting once per enqueued item keeps posts and items in step. For example, if a
            // Normal item A is queued and then a High item B before the thread runs, the first
            // RunNext runs B and the second runs A.
            _post(RunNext);
            return completion.Task;
        }

        public DispatcherAwaitable YieldAsync()
        {
            return new DispatcherAwaitable(this);
        }

        private void RunNext()
        {
            Action next = null;
            lock (_sync)
            {
                for (int i = _queues.Length - 1; i >= 0 && next == null; i--)
                {
                    if (_queues[i].Count > 0)
                    {
                        next = _queues[i].Dequeue();
                    }
                }
            }

            // Runs outside the lock, so other threads can queue work meanwhile; next is null only
            // when every queue is empty.
            next?.Invoke();
        }

        /// <summary>
        /// Cancellation is checked once, before the work starts, and the token is never passed to
        /// the work. Async work ends this dispatcher step at its first pending await, so other
        /// queued items can run before it finishes.
        /// </summary>
        private static async void Run(Func<Task> action, IPublicCancellationToken cancellationToken, TaskCompletionSource<bool> completion)
        {
            if (cancellationToken?.IsCanceled == true)
            {
                completion.TrySetCanceled();
                return;
            }

            try
            {
                await action();
                completion.TrySetResult(true);
            }
            catch (OperationCanceledException)
            {
                completion.TrySetCanceled();
            }
            catch (Exception exception)
            {
                // Most callers post and forget, so the failure is logged as well as handed to the task.
                LoggerFactory.GetClassLogger(nameof(ThreadDispatcher)).Error(exception, "Dispatched work failed");
                completion.TrySetException(exception);
            }
        }
    }
}
