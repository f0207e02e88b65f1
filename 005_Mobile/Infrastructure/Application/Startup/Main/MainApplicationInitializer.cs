using Common.Domain.Application.Configuration;
using Common.Domain.CId.Storage;
using Common.Domain.Localization;
using Core.Container;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Infrastructure.Localization;
using Mobile.Bootstrapper;
using Mobile.Infrastructure.Analytic;
using Mobile.Infrastructure.Analytic.AppsFlyer;
using Mobile.ViewModels.Dialogs.BrokerIsSuspendedDialog;
using Mobile.ViewModels.MaintenanceMode;

namespace Mobile.Infrastructure.Application.Startup.Main
{
    /// <summary>
    /// Starts the main container's services in order: those needed before <see cref="Resolver"/>
    /// is published, those needed before the first navigation, then the first navigation.
    /// </summary>
    public abstract class MainApplicationInitializer : IMainApplicationInitializer
    {
        private readonly IComponentContext _mainContainer;

        protected MainApplicationInitializer(IBuildConfiguration buildConfiguration, IComponentContext mainContainer)
        {
            BuildConfiguration = buildConfiguration;
            _mainContainer = mainContainer;
            Logger = LoggerFactory.GetClassLogger(GetType().Name);
        }

        protected IBuildConfiguration BuildConfiguration { get; }

        protected ILogger Logger { get; }

        public void Initialize()
        {
            InitializeServicesThatMustBeStartedWithHighPriorityBeforeResolverInitialized();

            Resolver.Instance.Initialize(_mainContainer);
            ServicesInitializedStatus.Instance.SetInitialized();
            Logger.Info("Resolver initialized");

            InitializeServicesTheMustBeStartedWithHighPriorityBeforeFirstNavigation();
            InvokeStartupHandler();
        }

        protected T Resolve<T>()
        {
            return _mainContainer.Resolve<T>();
        }

        /// <summary>
        /// The app language is applied first, before any text is read.
        /// </summary>
        protected virtual void InitializeServicesThatMustBeStartedWithHighPriorityBeforeResolverInitialized()
        {
            Resolve<ICurrentCultureService>();
        }

        /// <summary>
        /// The language switch handler listens from the first screen on; the maintenance and suspended-broker notices
        /// show over any screen; analytics and attribution start before the user signs in; the user's time zone
        /// follows the profile from the first sign-in.
        /// </summary>
        protected virtual void InitializeServicesTheMustBeStartedWithHighPriorityBeforeFirstNavigation()
        {
            Resolve<ILanguageSwitchHandler>();
            Resolve<AnalyticUserMonitor>();
            Resolve<IAppsFlyerService>().InitializeIfNeeded();
            Resolve<IMaintenanceModeChecker>().Start();
            Resolve<BrokerIsSuspendedMonitor>();
            Resolve<ICidTimezoneShiftSyncService>().Start();
        }

        protected abstract void InvokeStartupHandler();
    }
}
