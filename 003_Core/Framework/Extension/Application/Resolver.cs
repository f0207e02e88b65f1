using System;
using System.Threading.Tasks;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;

namespace Core.Framework.Extension.Application
{
    /// <summary>
    /// Reaches the app's main container from code the container does not create (views, receivers).
    /// The start-up sets the container once it is built.
    /// </summary>
    public sealed class Resolver
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(Resolver));
        private readonly TaskCompletionSource<bool> _initialized = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        private IComponentContext _container;

        public static Resolver Instance { get; } = new Resolver();

        /// <summary>Completes when the container is set.</summary>
        public Task InitializedTask => _initialized.Task;

        public bool IsInitialized => _container != null;

        public void Initialize(IComponentContext container)
        {
            _container = container ?? throw new ArgumentNullException(nameof(container));
            _initialized.TrySetResult(true);
        }

        public T Resolve<T>()
        {
            IComponentContext container = _container ?? throw new InvalidOperationException($"Cannot resolve {typeof(T).Name}: the container is not initialized yet");
            return container.Resolve<T>();
        }

        /// <summary>Runs the action on the main thread once the container is set.</summary>
        public async void ExecuteInMainThreadWhenInitialized(Action action, IPublicCancellationToken cancellationToken = null)
        {
            await InitializedTask.ConfigureAwait(false);
            if (cancellationToken?.IsCanceled == true)
            {
                return;
            }

            try
            {
                await Resolve<IMainThreadDispatcher>().ExecuteAsync(action, DispatcherPriority.Normal, cancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "An action waiting for the container failed");
            }
        }
    }
}
