/*
 * Base for the idle-state startup step. Start hands Initialize to the main-thread dispatcher, so
 * Start returns before the work runs, and the work then runs on the main thread. Subclasses
 * override Initialize and call the base to log the start. They pull services on demand through
 * Resolve, which reads from the component context given at construction.
 */
using Common.Domain.Application.Configuration;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading;

namespace Mobile.Infrastructure.Application.Startup.Main.IdleState
{
    public abstract class MainApplicationIdleStateInitializer : IMainApplicationIdleStateInitializer
    {
        private readonly IComponentContext _componentContext;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        protected MainApplicationIdleStateInitializer(IBuildConfiguration buildConfiguration,
                                                      IMainThreadDispatcher mainThreadDispatcher,
                                                      IComponentContext componentContext)
        {
            BuildConfiguration = buildConfiguration;
            _mainThreadDispatcher = mainThreadDispatcher;
            _componentContext = componentContext;
            // The logger takes the runtime subclass name, so log lines show which concrete
            // initializer ran.
            Logger = LoggerFactory.GetClassLogger(GetType().Name);
        }

        protected IBuildConfiguration BuildConfiguration { get; }

        protected ILogger Logger { get; }

        public void Start()
        {
            _mainThreadDispatcher.ExecuteAsync(Initialize);
        }

        protected T Resolve<T>()
        {
            return _componentContext.Resolve<T>();
        }

        protected virtual void Initialize()
        {
            Logger.Info("Idle state initialization");
        }
    }
}
