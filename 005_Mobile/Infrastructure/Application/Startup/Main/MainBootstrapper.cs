using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Application.Startup.Main.IdleState;

namespace Mobile.Infrastructure.Application.Startup.Main
{
    /// <summary>
    /// Creates the main container from the root container, runs the main application
    /// initializer (which makes the first navigation) and then queues the idle-state services.
    /// </summary>
    public abstract class MainBootstrapper : IMainBootstrapper
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MainBootstrapper));

        private readonly ILifetimeScope _rootContainer;

        protected MainBootstrapper(ILifetimeScope rootContainer)
        {
            _rootContainer = rootContainer;
        }

        public void Initialize()
        {
            InitializeStaticServices();

            ILifetimeScope mainContainer = _rootContainer.Resolve<IMainContainerFactory>().Create();
            _logger.Info("Main container created");

            mainContainer.Resolve<IMainApplicationInitializer>().Initialize();
            mainContainer.Resolve<IMainApplicationIdleStateInitializer>().Start();
        }

        /// <summary>
        /// Static helpers that must be set before the main container is built.
        /// </summary>
        protected virtual void InitializeStaticServices()
        {
            _logger.Info("Initialize static services");
        }
    }
}
