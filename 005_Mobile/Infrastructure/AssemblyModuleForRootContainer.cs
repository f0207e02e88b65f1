using Core.Container.Build;
using Core.Container.Modules;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Threading;
using Mobile.ViewModels.Localization;

namespace Mobile.Infrastructure
{
    /// <summary>
    /// Root-container services of the cross-platform layer.
    /// </summary>
    public class AssemblyModuleForRootContainer : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            builder.RegisterSingleInstance<UIThreadDispatcher, IUIThreadDispatcher>();
            builder.RegisterSingleInstance<MainThreadDispatcher, IMainThreadDispatcher>();
            builder.RegisterSingleInstance<CurrentCultureUIThreadNotificationService, ICurrentCultureUIThreadNotificationService>();
        }
    }
}
