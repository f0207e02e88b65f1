using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Async;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Extensions
{
    public static class ReadyStatusProviderExtensions
    {
        /// <summary>
        /// Completes once the provider is ready; cancelling the token cancels the wait.
        /// </summary>
        public static Task ReadyAsync(this IReadyStatusProviderBase provider, IPublicCancellationToken cancellationToken)
        {
            return ReadyStatusAsyncAwaiter.ReadyAsync(cancellationToken, provider);
        }
    }
}
