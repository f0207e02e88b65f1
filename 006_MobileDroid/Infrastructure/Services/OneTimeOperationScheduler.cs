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
        private readonly HashSet<string> _doneKeys = new HashSet<string>();
        private readonly HashSet<string> _queuedKeys = new HashSet<string>();
        private readonly Queue<(Action Operation, string Key, IPublicCancellationToken Token)> _queue = new Queue<(Action, string, IPublicCancellationToken)>();
        private Handler _handler;
        private bool _isPosted;

        public OneTimeOperationScheduler(string name)
        {
            _name = name;
        }

        public void EnqueueIfNotDone(Action operation, string operationKey, IPublicCancellationToken cancellationToken)
        {
            if (_doneKeys.Contains(operationKey) || !_queuedKeys.Add(operationKey))
            {
                return;
            }

            _queue.Enqueue((operation, operationKey, cancellationToken));
            PostNext();
        }

        private void PostNext()
        {
            if (_isPosted || _queue.Count == 0)
            {
                return;
            }

            _isPosted = true;
            _handler ??= new Handler(Looper.MainLooper);
            _handler.Post(RunNext);
        }

        private void RunNext()
        {
            _isPosted = false;
            (Action operation, string key, IPublicCancellationToken token) = _queue.Dequeue();
            _queuedKeys.Remove(key);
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

                _doneKeys.Add(key);
            }

            PostNext();
        }
    }
}
