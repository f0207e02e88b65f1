/*
 * Registers the Android services the root container needs, each as one shared instance served for
 * its interface.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.MvxConfiguration;
using Mobile.Droid.Infrastructure.Services;
using Mobile.Droid.Infrastructure.Views;

namespace Mobile.Droid.Infrastructure
{
    /// <summary>
    /// Root-container services of the shared Android layer.
    /// </summary>
    public class AssemblyModuleForRootContainer : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            // This state subscribes to lifecycle events when it is created, so it tracks them only
            // from its first resolution.
            builder.RegisterSingleInstance<ForegroundUIThreadApplicationState, IForegroundUIThreadApplicationState>();
            // One shared instance means every caller awaits the same completion task.
            builder.RegisterSingleInstance<MvxInitializationTask, IMvxInitializationTask>();
            builder.RegisterSingleInstance<OneTimeOperationSchedulerFactory, IOneTimeOperationSchedulerFactory>();
            builder.RegisterSingleInstance<TrimMemoryStatusService, ITrimMemoryStatusService>();
            builder.RegisterSingleInstance<UIThreadNavigationEvents, IUIThreadNavigationEvents>();
        }
    }
}
