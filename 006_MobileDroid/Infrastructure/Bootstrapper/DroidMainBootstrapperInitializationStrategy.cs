/*
 * Bridges a main-thread callback to a Task: the returned task completes, or faults with the thrown
 * exception, once Initialize has run on the main thread.
 */
using System;
using System.Threading.Tasks;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Threading;

namespace Mobile.Droid.Infrastructure.Bootstrapper
{
    /// <summary>
    /// Runs the main bootstrapper on the main thread as soon as the root initialization queued it.
    /// </summary>
    public class DroidMainBootstrapperInitializationStrategy : IMainBootstrapperInitializationStrategy
    {
        private readonly IMainThreadExecutor _mainThreadExecutor;

        public DroidMainBootstrapperInitializationStrategy(IMainThreadExecutor mainThreadExecutor)
        {
            _mainThreadExecutor = mainThreadExecutor;
        }

        public Task RunAsync(IMainBootstrapper mainBootstrapper)
        {
            // Continuations of the returned task run asynchronously, not inline inside the
            // main-thread callback that completes it.
            var completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            _mainThreadExecutor.Execute(() =>
            {
                try
                {
                    mainBootstrapper.Initialize();
                    completion.TrySetResult(true);
                }
                catch (Exception exception)
                {
                    // A failure of Initialize faults the task instead of escaping into the
                    // main-thread executor.
                    completion.TrySetException(exception);
                }
            });
            return completion.Task;
        }
    }
}
