/*
 * Registers the root container's services as single instances: thread dispatchers, timers,
 * serialization, task scheduling, in-memory logging and its settings, push processing, the back
 * stack and culture notifications.
 */
using Common.Domain.Application;
using Core.Container.Build;
using Core.Container.Modules;
using Core.Framework.Extension.Serialization;
using Core.Framework.Extension.Tasks;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using Mobile.Infrastructure.Instrumentation.IntelligenceLogging;
using Mobile.Infrastructure.Instrumentation;
using Mobile.Infrastructure.Pushes.Messages;
using Mobile.Infrastructure.Threading;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Navigation.BackStack;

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
            builder.RegisterSingleInstance<UIThreadTimerFactory, IUIThreadTimerFactory>();
            builder.RegisterSingleInstance<PowerConsumingMainThreadTimerFactory, IPowerConsumingMainThreadTimerFactory>();
            builder.RegisterSingleInstance<JsonBinarySerializer, IBinarySerializer>();
            // Supplies the thread-pool scheduler that LogServiceFactory hands to LogService for
            // delivering log events.
            builder.RegisterSingleInstance<TaskSchedulersProvider, ITaskSchedulersProvider>();
            builder.RegisterSingleInstance<SchedulerTaskFactory, ITaskFactory>();
            // CBraltarService reads MemoryLogMaxMessages from this service to cap its in-memory
            // log, so both are resolved from this container.
            builder.RegisterSingleInstance<InstrumentationConfigurationService, IInstrumentationConfigurationService>();
            // The in-memory log target that LogServiceFactory adds first to every log service it
            // creates.
            builder.RegisterSingleInstance<CBraltarService, ICBraltarService>();
            builder.RegisterSingleInstance<PushProcessingService, IPushProcessingService>();
            // One call exposes the back stack under its own type and under both the back-stack and
            // views-manager interfaces.
            builder.RegisterSingleInstance<UIThreadBackStack, UIThreadBackStack, IUIThreadBackStack, IUIThreadBackStackViewsManager>();
            builder.RegisterSingleInstance<CurrentCultureUIThreadNotificationService, ICurrentCultureUIThreadNotificationService>();
        }
    }
}
