using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;

namespace Core.Framework.Extension.Extensions
{
    public static class TaskExtensions
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TaskExtensions));

        /// <summary>Awaits the task; a cancellation gives the default value instead of an exception.</summary>
        public static async Task<T> HandleCancellation<T>(this Task<T> task)
        {
            try
            {
                return await task.ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                return default;
            }
        }
    
        /// <summary>Lets the task run on without waiting for it; a failure is logged instead of lost.</summary>
        public static async void IgnoreResult(this Task task)
        {
            try
            {
                await task.ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "A task whose result was ignored failed");
            }
        }

        /// <summary>Waits for the task, or only until the token is canceled (then throws <see cref="OperationCanceledException"/>); the task itself goes on in the background.</summary>
        public static async Task ContinueInBackgroundWhenCancelled(this Task task, IPublicCancellationToken cancellationToken)
        {
            if (cancellationToken == null)
            {
                await task.ConfigureAwait(false);
                return;
            }

            var canceled = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            using (cancellationToken.Register(() => canceled.TrySetResult(true)))
            {
                Task finished = await Task.WhenAny(task, canceled.Task).ConfigureAwait(false);
                if (finished != task)
                {
                    throw new OperationCanceledException(cancellationToken.SystemThreadingToken);
                }
            }

            await task.ConfigureAwait(false);
        }
    }
}
