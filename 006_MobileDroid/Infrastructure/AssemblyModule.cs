/*
 * Registers five Android services in the main container, each as a single shared instance.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Droid.Infrastructure.Navigation;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.Infrastructure.Services.SharedPreferences;
using Mobile.Droid.Infrastructure.ThirdPartyAuthentication.Google;
using Mobile.Droid.Infrastructure.Warmup;
using Mobile.Infrastructure.CId;

namespace Mobile.Droid.Infrastructure
{
    /// <summary>
    /// Main-container services of the shared Android layer.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            // Each registration maps one instance to its interface; the cleanup service and the
            // keyboard monitor subscribe to events in their constructors, so they act only after
            // being resolved.
            builder.RegisterSingleInstance<SaveCurrentCultureToDroidSharedPreferencesMonitor, ISaveCurrentCultureToDroidSharedPreferencesMonitor>();
            builder.RegisterSingleInstance<DroidMemoryCleanupUIThreadService, IDroidMemoryCleanupUIThreadService>();
            builder.RegisterSingleInstance<HideKeyboardOnNavigationMonitor, IHideKeyboardOnNavigationMonitor>();
            // Registered under its own class, so it is resolved as WarmUpServiceManager rather
            // than through an interface.
            builder.RegisterSingleInstanceAsSelf<WarmUpServiceManager>();
            builder.RegisterSingleInstance<GoogleTokenProvider, IGoogleTokenProvider>();
        }
    }
}
