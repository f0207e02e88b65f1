/*
 * Registers this assembly's services with the container: troubleshooting state providers, generic
 * GUI settings, a set of position modify actions and a quote subscription factory. Every
 * registration is a single instance except the subscription factory, which gets one instance per
 * lifetime scope.
 */
namespace Common.Domain
{
    using Application;
    using Core.Container.Attributes;
    using Core.Container.Build;
    using Core.Container.Modules;
    using Drawings;
    using Drawings.Beam;
    using Drawings.EquidistantChannel;
    using Drawings.FibonacciRetracement;
    using Drawings.FibonacciRetracement.Levels;
    using Drawings.Rectangle;
    using GuiSettings;
    using Time;
    using Trading.Positions.Modification;
    using Common.Domain.Connection.Troubleshooting;

    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            // AsSelf lets consumers resolve the provider by its concrete type as well as through
            // the shared troubleshooting interface.
            builder.RegisterSingleInstance<TimeInfoTroubleshootingProvider, ITroubleshootingServiceStateProvider>().AsSelf();
            builder.RegisterSingleInstanceGeneric(typeof(GuiSettings<>)).As(typeof(IGuiSettings<>));

            // Five actions are registered against the same IModifyAction contract, one per kind of
            // change to a position.
            builder.RegisterSingleInstance<NoneModifyAction, IModifyAction>();
            builder.RegisterSingleInstance<CloseModifyAction, IModifyAction>();
            builder.RegisterSingleInstance<PartialCloseModifyAction, IModifyAction>();
            builder.RegisterSingleInstance<IncreaseSizeModifyAction, IModifyAction>();
            builder.RegisterSingleInstance<ReverseDirectionModifyAction, IModifyAction>();

            builder.RegisterSingleInstance<CIdConnectionStateProvider, ITroubleshootingServiceStateProvider>().AsSelf();
            builder.RegisterSingleInstance<ServerConnectionStateProvider, ITroubleshootingServiceStateProvider>().AsSelf();
            // Open generic registration: each closed ISubscriptionFactory<T> resolves to
            // SubscriptionFactory<T>, shared within one lifetime scope.
            builder.RegisterInstancePerLifetimeScopeGeneric(typeof(Symbols.Quotes.SubscriptionFactory<>)).As(typeof(Symbols.Quotes.ISubscriptionFactory<>));
            builder.RegisterSingleInstanceGeneric(typeof(CreateAccountGuiSettings<>)).As(typeof(ICreateAccountGuiSettings<>));
        }
    }
}
