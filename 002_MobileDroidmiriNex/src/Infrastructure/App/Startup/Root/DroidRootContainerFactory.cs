/*
 * Builds the root container registrations: the base set, then three assembly modules, then the
 * running Android application instance. The modules come from this assembly, the shared Android
 * infrastructure and the Android view models.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Droid.miriNex.Infrastructure.Persistence;
using Mobile.Droid.Infrastructure;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Infrastructure.Application.Startup.Root;
using Mobile.ViewModels.Services.DeviceOrientation;

namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Root
{
    public class DroidRootContainerFactory : RootContainerFactory
    {
        private readonly DroidApplication _droidApplication;

        public DroidRootContainerFactory(DroidApplication droidApplication)
        {
            _droidApplication = droidApplication;
        }

        protected override void FillRegistrations(ContainerBuilder builder)
        {
            base.FillRegistrations(builder);
            builder.RegisterModule(new AssemblyModuleForRootContainer());
            builder.RegisterModule(new Mobile.Droid.Infrastructure.AssemblyModuleForRootContainer());
            builder.RegisterModule(new Mobile.Droid.ViewModels.AssemblyModuleForRootContainer());
            // The single application instance is registered under four interfaces, so resolving
            // any of them yields this same object rather than a new one.
            builder.RegisterInstance(_droidApplication).As<IDeviceOrientationProvider>()
                .As<IDroidMemoryUIThreadEventsSource>()
                .As<IDroidApplication>()
                .As<IDroidSharedPreferencesProvider>();
        }
    }
}
