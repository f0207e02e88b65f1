/*
 * Builds the Android main dependency container by extending the shared base with platform
 * registrations. These are three assembly modules and, when silent start is enabled in the build
 * configuration, the alarm and keep-alive services.
 */
using Common.Domain.Application.Configuration;

using Core.Container;
using Core.Container.Build;
using Core.Container.Modules;

using Mobile.Droid.miriNex.Infrastructure.App.KeepAlive;
using Mobile.Droid.miriNex.Infrastructure.App.KeepAlive.Alarm;
using Mobile.Droid.Infrastructure;
using Mobile.Droid.ViewModels;
using Mobile.Infrastructure;

namespace Mobile.Droid.miriNex.Infrastructure
{
    public sealed class DroidMainContainerFactory : MainContainerFactoryBase
    {
        public DroidMainContainerFactory(ILifetimeScope rootContainer, IBuildConfiguration buildConfiguration, IDeviceInfoProvider deviceInfoProvider)
            : base(buildConfiguration, deviceInfoProvider, rootContainer)
        {
        }

        protected override void RegisterPlatformSpecific(IContainerBuilder builder)
        {
            base.RegisterPlatformSpecific(builder);

            builder.RegisterModule(new AssemblyModule());
            builder.RegisterModule(new Droid.Infrastructure.AssemblyModule());
            builder.RegisterModule(new ViewModels.AssemblyModule());

            // With silent start disabled, none of the alarm or keep-alive types are registered.
            if (DroidBuildConfiguration.Instance.IsSilentStartEnabled)
            {
                // A single AlarmEventSource instance is exposed under both IAlarmSource and
                // IAlarmHandler, so both interfaces share one object.
                builder.RegisterSingleInstance<AlarmEventSource, IAlarmSource, IAlarmHandler>();
                builder.RegisterSingleInstance<SingularAlarmCreator, ISingularAlarmCreator>();
                // KeepAliveService can be resolved only by its own type.
                builder.RegisterSingleInstanceAsSelf<KeepAliveService>();
            }
        }
    }
}
