using System;
using System.Threading.Tasks;
using Common.Domain.Application;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Instrumentation.Log;
using Mobile.Infrastructure.Threading;
using MvvmCross.Core.Platform;

namespace Mobile.Infrastructure.Application.Startup.Root
{
    /// <summary>
    /// Starts the process: publishes the root container, starts the root services, runs the
    /// MvvmCross setup and hands over to the main bootstrapper on the main thread.
    /// </summary>
    public abstract class RootBootstrapper : IRootBootstrapper
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(RootBootstrapper));

        private readonly IContainer _rootContainer;
        private readonly MvxSetup _mvxSetup;
        private readonly TaskCompletionSource<bool> _initialization =
            new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        protected RootBootstrapper(IContainer rootContainer, MvxSetup mvxSetup)
        {
            _rootContainer = rootContainer;
            _mvxSetup = mvxSetup;
        }

        public Task Initialization => _initialization.Task;

        public void StartInitialization()
        {
            _logger.Info("Root initialization started");
            RootResolver.Instance.Initialize(_rootContainer);

            MeasuredInvoke(InitializeRootServices);
            Resolve<IUIThreadExecutor>().Execute(OnUIThreadFirstAction);
            MeasuredInvoke(_mvxSetup.Initialize, nameof(MvxSetup));

            Resolve<IMainBootstrapperInitializationStrategy>()
                .RunAsync(Resolve<IMainBootstrapper>())
                .ContinueWith(OnMainBootstrapperInitialized, TaskScheduler.Default);
        }

        protected T Resolve<T>()
        {
            return _rootContainer.Resolve<T>();
        }

        protected void MeasuredInvoke(Action action, string name = null,
                                      PerformanceEventLevel performanceLevel = PerformanceEventLevel.Normal)
        {
            using (StartupPerformanceService.Instance.Measure(name ?? action.Method.Name, performanceLevel, PerformanceEventKind.Default))
            {
                action();
            }
        }

        /// <summary>
        /// The services every later step relies on: logging (the platform's plain logging while
        /// the log service is built, then the log service), the handler of unhandled exceptions,
        /// and the thread executors and dispatchers.
        /// </summary>
        protected virtual void InitializeRootServices()
        {
            LoggerFactory.SetLoggerCreationStrategy(Resolve<IMobileDummyLoggerStrategyFactory>().Create());
            LoggerFactory.SetLoggerCreationStrategy(Resolve<ILogServiceFactory>().Create());
            Resolve<IMobileExceptionHandler>().Initialize();
            Resolve<IMainThreadExecutor>();
            Resolve<Core.Framework.Extension.Threading.IUIThreadDispatcher>();
            Resolve<Core.Framework.Extension.Threading.IMainThreadDispatcher>();
        }

        /// <summary>
        /// Runs as the first action queued to the UI thread.
        /// </summary>
        protected virtual void OnUIThreadFirstAction()
        {
            _logger.Info("UI thread is running");
        }

        private void OnMainBootstrapperInitialized(Task mainInitialization)
        {
            if (mainInitialization.Exception != null)
            {
                _logger.Error(mainInitialization.Exception, "Main bootstrapper failed");
                _initialization.TrySetException(mainInitialization.Exception.InnerExceptions);
                return;
            }

            _logger.Info("Root initialization completed");
            _initialization.TrySetResult(true);
        }
    }
}
