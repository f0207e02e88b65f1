/*
 * Wraps a callback that takes a state and a cancellation token. Each Start cancels the previous
 * token and begins a new run, so only the newest run's token is live. A run that ends by its own
 * cancellation completes quietly.
 */
using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
    /// <summary>
    /// Runs one callback at a time: a new start cancels the run in flight, so only the latest
    /// run's work counts.
    /// </summary>
    public sealed class SingularAsyncOperation : ISingularAsyncOperation
    {
        private readonly Func<object, IPublicCancellationToken, Task> _asyncCallback;
        private PrivateCancellationToken _currentToken;
        /// <summary>
        /// Starts completed, so IsCompleted is true before the first Start.
        /// </summary>
        private Task _currentTask = Task.CompletedTask;

        public SingularAsyncOperation(Func<object, IPublicCancellationToken, Task> asyncCallback)
        {
            _asyncCallback = asyncCallback;
        }

        public bool IsCompleted => _currentTask.IsCompleted;

        public void Start(object state = null)
        {
            // The previous run is only signalled, not awaited, so it may still be running when the
            // new one begins.
            Cancel();
            var token = new PrivateCancellationToken();
            _currentToken = token;
            _currentTask = RunAsync(state, token);
        }

        public void Cancel()
        {
            _currentToken?.TryCancel();
            _currentToken = null;
        }

        public void Dispose()
        {
            Cancel();
        }

        private async Task RunAsync(object state, PrivateCancellationToken token)
        {
            try
            {
                // A cancellation exception is swallowed only when this run's own token was
                // cancelled; any other exception stays on the task.
                await _asyncCallback(state, token.PublicToken);
            }
            catch (OperationCanceledException) when (token.IsCanceled)
            {
            }
        }
    }
}
