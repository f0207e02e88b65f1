/*
 * Base for objects whose async setup runs once. Subclasses override InitializeAsync, and
 * IsInitialized turns true only after it completes.
 */
using System.Threading.Tasks;
using Common.Domain.Async;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Infrastructure.Application
{
    /// <summary>
    /// Runs <see cref="InitializeAsync"/> once; later calls of <see cref="Initialize"/> return the
    /// same task.
    /// </summary>
    public abstract class AsyncInitializationObject : IAsyncInitializationObject
    {
        private Task _initialization;

        public bool IsInitialized { get; private set; }

        public Task Initialize(IPublicCancellationToken cancellationToken)
        {
            // Only the first call's token reaches InitializeAsync; later tokens are ignored, and
            // the first outcome is reused, failure included.
            return _initialization ??= RunAsync(cancellationToken);
        }

        protected virtual Task InitializeAsync(IPublicCancellationToken cancellationToken)
        {
            return Task.CompletedTask;
        }

        private async Task RunAsync(IPublicCancellationToken cancellationToken)
        {
            await InitializeAsync(cancellationToken);
            // Skipped when InitializeAsync throws, so IsInitialized stays false.
            IsInitialized = true;
        }
    }
}
