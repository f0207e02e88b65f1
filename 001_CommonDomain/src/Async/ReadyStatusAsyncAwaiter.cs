/*
 * Waits for readiness without polling. Each provider is awaited in turn, and each wait subscribes
 * to the provider's change event, so the wait ends on a notification and not on a timer.
 */
using System;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Async
{
    public static class ReadyStatusAsyncAwaiter
    {
        /// <summary>
        /// Completes once every provider is ready; cancelling the token cancels the wait.
        /// </summary>
        public static async Task ReadyAsync(IPublicCancellationToken cancellationToken, params IReadyStatusProviderBase[] providers)
        {
            // Providers are awaited one after another; one that stops being ready after its turn
            // is not checked again.
            foreach (IReadyStatusProviderBase provider in providers)
                await WaitReadyAsync(provider, cancellationToken);
        }

        private static async Task WaitReadyAsync(IReadyStatusProviderBase provider, IPublicCancellationToken cancellationToken)
        {
            // The loop repeats because a change event may also mean the provider became not ready.
            while (!provider.IsReady)
            {
                var completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
                Action onChanged = () => completion.TrySetResult(true);
                provider.IsReadyChanged += onChanged;
                try
                {
                    // Checked again after subscribing, so a change that fell between the loop test
                    // and the subscription is not missed.
                    if (provider.IsReady)
                        return;
                    // A cancel completes the task as cancelled, so the await throws, and the
                    // finally block still unsubscribes.
                    using (cancellationToken.SystemThreadingToken.Register(() => completion.TrySetCanceled()))
                        await completion.Task;
                }
                finally
                {
                    provider.IsReadyChanged -= onChanged;
                }
            }
        }
    }
}
