/*
 * Runs keyed steps at most once each, one per main-looper post: PostNext keeps a single RunNext
 * posted while steps wait, and RunNext runs the oldest step unless its latest token is canceled,
 * then posts the next. The class takes no lock, so all calls must come from the main looper
 * thread.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Droid.Infrastructure.Services
{
    /// <summary>
    /// Keeps its steps in order and posts them to the main looper one at a time, so a long series of
    /// steps (inflate, localize, bind) does not hold up a single frame.
    /// </summary>
    public class OneTimeOperationScheduler : IOneTimeOperationScheduler
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(OneTimeOperationScheduler));

        private readonly string _name;
        /// <summary>
        /// Keys of steps that ran; this set is never cleared, so a finished key is ignored for the
        /// life of the scheduler.
        /// </summary>
        private readonly HashSet<string> _doneKeys = new HashSet<string>();
        private readonly Dictionary<string, IPublicCancellationToken> _queuedTokens = new Dictionary<string, IPublicCancellationToken>();
        private readonly Queue<(Action Operation, string Key)> _queue = new Queue<(Action, string)>();
        private Handler _handler;
        /// <summary>
        /// True while a RunNext is posted but not yet started, so at most one is ever pending.
        /// </summary>
        private bool _isPosted;

        public OneTimeOperationScheduler(string name)
        {
            _name = name;
        }

        public void EnqueueIfNotDone(Action operation, string operationKey, IPublicCancellationToken cancellationToken)
        {
            if (_doneKeys.Contains(operationKey))
            {
                return;
            }

            // A step still waiting keeps its place and takes the newer token.
            bool isQueued = _queuedTokens.ContainsKey(operationKey);
            // E.g. enqueuing A, B, then A again leaves the queue as A, B, with A run under the
            // newer token.
            _queuedTokens[operationKey] = cancellationToken;
            if (!isQueued)
            {
                _queue.Enqueue((operation, operationKey));
            }

            PostNext();
        }

        private void PostNext()
        {
            if (_isPosted || _queue.Count == 0)
            {
                return;
            }

            _isPosted = true;
            // The handler is created on first use and bound to the main looper.
            _handler ??= new Handler(Looper.MainLooper);
            _handler.Post(RunNext);
        }

        private void RunNext()
        {
            _isPosted = false;
            (Action operation, string key) = _queue.Dequeue();
            IPublicCancellationToken token = _queuedTokens[key];
            _queuedTokens.Remove(key);
            // A null token never cancels. A canceled step is dropped without being marked done, so
            // the same key can be enqueued again.
            if (token == null || !token.IsCanceled)
            {
                try
                {
                    operation();
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, $"{_name}: step {key} failed");
                }

                // A step that threw is still marked done and is not retried.
                _doneKeys.Add(key);
            }

            PostNext();
        }
    }
}
