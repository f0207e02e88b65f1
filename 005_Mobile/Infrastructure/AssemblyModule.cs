/*
 * Registers the cross-platform services of the main container, each as a single instance.
 */
using Common.Domain.CId.Authentication;
using Common.Domain.Localization;
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Infrastructure.Application.Startup.Main;
using Mobile.Infrastructure.Bootstrapper;
using Mobile.Infrastructure.CId;
using Mobile.Infrastructure.Localization;
using Mobile.Infrastructure.Notifications;
using Mobile.Infrastructure.TestInstrumentation.GarbageCollection;

namespace Mobile.Infrastructure
{
    /// <summary>
    /// Main-container services of the cross-platform infrastructure.
    /// </summary>
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<ApplicationStartupHandler, IApplicationStartupHandler>();
            // One call lists the culture service under both its read interface and its switch
            // interface.
            builder.RegisterSingleInstance<CurrentCultureService, ICurrentCultureService, ICurrentCultureSwitchService>();
            // Registered only under its own type, so consumers must ask for GCReportService
            // directly.
            builder.RegisterSingleInstanceAsSelf<GCReportService>();
            builder.RegisterSingleInstance<NotificationIdGenerator, INotificationIdGenerator>();
            builder.RegisterSingleInstance<PushSystemBootstrapper, IPushSystemBootstrapper>();
            // Listed under its concrete type as well as the interface, because LogoutService asks
            // for CIdLoginPersistenceService itself.
            builder.RegisterSingleInstance<CIdLoginPersistenceService, CIdLoginPersistenceService, ICIdLoginPersistenceService>();
        }
    }
}
