/*
 * Adds Android-specific steps to the main application initialization by overriding its hook
 * methods. Each hook calls its base version first and then resolves extra services.
 */
using System.Collections.Generic;
using Common.Domain.Application.Configuration;
using Core.Container;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.ViewModels.CId;
using Mobile.Infrastructure.Analytic.CustomInAppEvents.EventHandlers;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.Pushes;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Main
{
    public class DroidMainApplicationInitializer : MainApplicationInitializer
    {
        public DroidMainApplicationInitializer(IBuildConfiguration buildConfiguration, IComponentContext mainContainer)
            : base(buildConfiguration, mainContainer)
        {
        }

        protected override void InvokeStartupHandler()
        {
            Logger.Info("Trigger first navigate");
            var startupHandler = Resolve<IApplicationStartupHandler>();
            // The guard keeps a repeated call from starting the handler a second time.
            if (!startupHandler.IsStarted)
            {
                startupHandler.Start();
            }
        }

        protected override void InitializeServicesThatMustBeStartedWithHighPriorityBeforeResolverInitialized()
        {
            base.InitializeServicesThatMustBeStartedWithHighPriorityBeforeResolverInitialized();
            Resolve<ISaveCurrentCultureToDroidSharedPreferencesMonitor>();
        }

        protected override void InitializeServicesTheMustBeStartedWithHighPriorityBeforeFirstNavigation()
        {
            base.InitializeServicesTheMustBeStartedWithHighPriorityBeforeFirstNavigation();
            // The push system is started explicitly, whereas the other services in these hooks are
            // only created by resolution.
            Resolve<IPushSystemBootstrapper>().Start();
            Resolve<FirstAccountOffer>();
            if (BuildConfiguration.SendFirebaseAnalytics || BuildConfiguration.SendFacebookAnalytics)
            {
                // Resolving the enumerable creates every registered in-app event handler at once.
                // This happens only when at least one analytics flag is set.
                Resolve<IEnumerable<ICustomInAppEventHandler>>();
            }
        }
    }
}
