/*
 * Registers three root-level services: the version strategy and local time service as single
 * instances, and a GUI settings build configuration exposed through its interface.
 */
namespace Common.Domain
{
    using Core.Container.Attributes;
    using Core.Container.Build;
    using Core.Container.Modules;
    using Mobile.miriNex;

    public class AssemblyModuleForRootContainer : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<Application.Configuration.ShortVersionStrategy, Application.Configuration.IShortVersionStrategy>();
            builder.RegisterSingleInstance<Time.LocalTimeService, Time.ILocalTimeService>();
            // The object is built here at registration time, so the container hands out this one
            // object instead of constructing it.
            builder.RegisterInstance<GUISettingsBuildConfiguration>(new GUISettingsBuildConfiguration()).As<Application.Configuration.IGUISettingsBuildConfiguration>();
        }
    }
}
