/*
 * Create logs the broker name and app mode, then hands Register to BeginLifetimeScope as the
 * callback that fills the new scope. Register adds the domain module, plus the extra domain module
 * only when IsElronexBroker is set. It then adds this layer's, the view-model and the view
 * modules, and calls the virtual RegisterPlatformSpecific last.
 */
using Common.Domain.Application.Configuration;
using Core.Container;
using Core.Container.Build;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Mobile.Infrastructure
{
    /// <summary>
    /// Builds the main container as a child scope of the root container: the domain and the
    /// cross-platform layer first, then the platform's own modules.
    /// </summary>
    public abstract class MainContainerFactoryBase : IMainContainerFactory
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MainContainerFactoryBase));

        private readonly ILifetimeScope _rootContainer;

        protected MainContainerFactoryBase(IBuildConfiguration buildConfiguration, IDeviceInfoProvider deviceInfoProvider, ILifetimeScope rootContainer)
        {
            BuildConfiguration = buildConfiguration;
            DeviceInfoProvider = deviceInfoProvider;
            _rootContainer = rootContainer;
        }

        protected IBuildConfiguration BuildConfiguration { get; }

        protected IDeviceInfoProvider DeviceInfoProvider { get; }

        public ILifetimeScope Create()
        {
            _logger.Info($"Create main container for {BuildConfiguration.OriginalBrokerName}, {DeviceInfoProvider.AppMode}");
            // Each call returns a new scope over the same root.
            return _rootContainer.BeginLifetimeScope(Register);
        }

        private void Register(IContainerBuilder builder)
        {
            builder.RegisterModule(new Common.Domain.AssemblyModule());
            if (BuildConfiguration.IsElronexBroker)
            {
                builder.RegisterModule(new Common.Domain.AssemblyModuleForElronex());
            }

            builder.RegisterModule(new AssemblyModule());
            builder.RegisterModule(new ViewModels.AssemblyModule());
            builder.RegisterModule(new Views.AssemblyModule());

            RegisterPlatformSpecific(builder);
        }

        /// <summary>
        /// Overrides that skip the base call lose this registration of IDeviceInfoProvider.
        /// </summary>
        protected virtual void RegisterPlatformSpecific(IContainerBuilder builder)
        {
            // Registers the provider instance given to the constructor, so the container does not
            // build another one.
            builder.RegisterInstance(DeviceInfoProvider).As<IDeviceInfoProvider>();
        }
    }
}
