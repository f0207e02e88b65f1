using System;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Application;
using Mobile.Infrastructure.Threading;

namespace Mobile.Bootstrapper
{
    /// <summary>
    /// Signals once the main container's services are published through the resolver.
    /// </summary>
    public sealed class ServicesInitializedStatus
    {
        private readonly TaskCompletionSource<bool> _initialized =
            new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        public static ServicesInitializedStatus Instance { get; } = new ServicesInitializedStatus();

        public bool IsInitialized => _initialized.Task.IsCompleted;

        public void SetInitialized()
        {
            _initialized.TrySetResult(true);
        }

        /// <summary>
        /// Runs the action on the main thread once the services are initialized, unless the token
        /// is cancelled first.
        /// </summary>
        public void ExecuteInMainThreadWhenInitialized(Action action, CancellationToken cancellationToken)
        {
            _initialized.Task.ContinueWith(
                _ => RootResolver.Instance.Resolve<IMainThreadExecutor>().Execute(() =>
                {
                    if (!cancellationToken.IsCancellationRequested)
                    {
                        action();
                    }
                }),
                cancellationToken,
                TaskContinuationOptions.None,
                TaskScheduler.Default);
        }
    }
}
