/*
 * Collects service registrations into an Autofac builder and builds the container from them. The
 * public constructor makes a root builder, which first registers the container services: the
 * container itself, a wrapper for each scope, and the IFactory types. The internal constructor
 * wraps a child scope's builder instead. RegisterModule lets a module register its own services;
 * outside the root, it then registers every class marked [Export] in the module's assembly, once
 * per assembly. The IContainer registration hands out the root wrapper that Build stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Core.Container.Attributes;
using Core.Container.Autofac;
using Core.Container.Modules;
using Core.Framework.Extension.Application.Mappings.Registration;
using AF = global::Autofac;

namespace Core.Container.Build
{
    /// <summary>
    /// Builds the root container; registrations are handed on to Autofac.
    /// </summary>
    public class ContainerBuilder : IContainerBuilder
    {
        private readonly AF.ContainerBuilder _builder;
        /// <summary>
        /// Assemblies whose exports are already registered. HashSet.Add returns false for a repeat,
        /// so two modules from one assembly register its exports only once.
        /// </summary>
        private readonly HashSet<Assembly> _scannedAssemblies = new HashSet<Assembly>();
        /// <summary>
        /// Set by Build and read by the IContainer registration whenever IContainer is resolved.
        /// </summary>
        private IContainer _container;

        public ContainerBuilder()
            : this(new AF.ContainerBuilder(), true)
        {
        }

        internal ContainerBuilder(AF.ContainerBuilder builder, bool isRoot)
        {
            _builder = builder;
            AttributeHandlingMode = isRoot ? AttributeHandlingMode.Ignore : AttributeHandlingMode.UseSlowReflection;
            if (isRoot)
            {
                RegisterContainerServices();
            }
        }

        /// <summary>
        /// Whether <see cref="RegisterModule"/> reads the <c>[Export]</c> classes of the module's assembly.
        /// The root container ignores them; a child lifetime scope (the main container) reads them,
        /// so each exported single instance lives once, in that scope.
        /// </summary>
        public AttributeHandlingMode AttributeHandlingMode { get; set; }

        public IContainer Build()
        {
            _container = new AutofacLifetimeScope(_builder.Build());
            return _container;
        }

        public void RegisterModule(IAssemblyModule module)
        {
            // Module services are registered before the exports. In Autofac the last registration
            // of a service becomes its default, so an export takes precedence over a module's
            // registration of the same service.
            module.RegisterServices(this);

            Assembly assembly = module.GetType().Assembly;
            if (AttributeHandlingMode != AttributeHandlingMode.Ignore && _scannedAssemblies.Add(assembly))
            {
                RegisterExports(assembly);
            }
        }

        public IRegistration RegisterInstance<T>(T instance) where T : class
        {
            // ExternallyOwned means the container never disposes the instance, so the caller keeps
            // ownership of it. The wrapper is given the runtime type, so AsSelf registers that
            // type rather than T.
            var registration = AF.RegistrationExtensions.RegisterInstance(_builder, instance).ExternallyOwned();
            return new Registration<T, AF.Builder.SimpleActivatorData, AF.Builder.SingleRegistrationStyle>(registration, instance.GetType());
        }

        public IRegistration RegisterSingleInstance<TImplementation, TService>()
            where TImplementation : TService
        {
            return RegisterType<TImplementation>(true, typeof(TService));
        }

        public IRegistration RegisterSingleInstance<TImplementation, TService1, TService2>()
            where TImplementation : TService1, TService2
        {
            return RegisterType<TImplementation>(true, typeof(TService1), typeof(TService2));
        }

        public IRegistration RegisterSingleInstance<TImplementation, TService1, TService2, TService3>()
            where TImplementation : TService1, TService2, TService3
        {
            return RegisterType<TImplementation>(true, typeof(TService1), typeof(TService2), typeof(TService3));
        }

        public IRegistration RegisterSingleInstanceAsSelf<TImplementation>()
        {
            return RegisterType<TImplementation>(true, typeof(TImplementation));
        }

        public IRegistration RegisterSingleInstance<TImplementation>()
        {
            // Registers with no service type given; callers add services through the returned
            // IRegistration.
            return RegisterType<TImplementation>(true);
        }

        public IRegistration RegisterInstancePerDependency<TImplementation, TService>()
            where TImplementation : TService
        {
            return RegisterType<TImplementation>(false, typeof(TService));
        }

        public IRegistration RegisterInstancePerDependencyAsSelf<TImplementation>()
        {
            return RegisterType<TImplementation>(false, typeof(TImplementation));
        }

        public IRegistration RegisterSingleInstanceGeneric(Type openGenericType)
        {
            var registration = AF.RegistrationExtensions.RegisterGeneric(_builder, openGenericType).SingleInstance();
            return new Registration<object, AF.Builder.ReflectionActivatorData, AF.Builder.DynamicRegistrationStyle>(registration, openGenericType);
        }

        public IRegistration RegisterInstancePerLifetimeScopeGeneric(Type openGenericType)
        {
            var registration = AF.RegistrationExtensions.RegisterGeneric(_builder, openGenericType).InstancePerLifetimeScope();
            return new Registration<object, AF.Builder.ReflectionActivatorData, AF.Builder.DynamicRegistrationStyle>(registration, openGenericType);
        }

        private IRegistration RegisterType<TImplementation>(bool singleInstance, params Type[] serviceTypes)
        {
            // Without SingleInstance, Autofac's default lifetime applies, which is a new instance
            // per dependency.
            var registration = AF.RegistrationExtensions.RegisterType<TImplementation>(_builder).As(serviceTypes);
            if (singleInstance)
            {
                registration.SingleInstance();
            }

            // The wrapper keeps the Autofac builder, so later As and AsSelf calls still change
            // this registration until Build runs.
            return new Registration<TImplementation, AF.Builder.ConcreteReflectionActivatorData, AF.Builder.SingleRegistrationStyle>(registration, typeof(TImplementation));
        }

        private void RegisterExports(Assembly assembly)
        {
            // Only concrete classes are considered; abstract classes and interfaces cannot be
            // activated. GetTypes throws ReflectionTypeLoadException if any type of the assembly
            // fails to load.
            foreach (Type type in assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract))
            {
                ExportAttribute export = type.GetCustomAttribute<ExportAttribute>();
                if (export == null)
                {
                    continue;
                }

                // An export with no service types is registered as its own class; for example,
                // [Export] on Foo makes Foo resolvable as Foo only.
                Type[] services = export.ServiceTypes.Length > 0 ? export.ServiceTypes : new[] { type };
                // Open generic definitions need RegisterGeneric, because RegisterType cannot take
                // them.
                if (type.IsGenericTypeDefinition)
                {
                    var generic = AF.RegistrationExtensions.RegisterGeneric(_builder, type).As(services);
                    ApplyInstanceKind(generic, export.InstanceKind);
                }
                else
                {
                    var registration = AF.RegistrationExtensions.RegisterType(_builder, type).As(services);
                    ApplyInstanceKind(registration, export.InstanceKind);
                }
            }
        }

        private static void ApplyInstanceKind<TLimit, TActivatorData, TStyle>(
            AF.Builder.IRegistrationBuilder<TLimit, TActivatorData, TStyle> registration, InstanceKind instanceKind)
        {
            switch (instanceKind)
            {
                // Both single kinds share one instance per container. MultiInstanceDisposable
                // gives a new instance per resolve, which its scope disposes. Any other kind gives
                // a new instance per resolve that the container never disposes.
                case InstanceKind.SingleInstance:
                case InstanceKind.Singleton:
                    registration.SingleInstance();
                    break;
                case InstanceKind.MultiInstanceDisposable:
                    registration.InstancePerDependency();
                    break;
                default:
                    registration.InstancePerDependency().ExternallyOwned();
                    break;
            }
        }

        /// <summary>What every container offers: itself, its scopes and factories.</summary>
        private void RegisterContainerServices()
        {
            // The lambda reads this root builder's field, so even a resolve from a child scope
            // yields the root wrapper.
            AF.RegistrationExtensions.Register(_builder, c => _container).As<IContainer>().ExternallyOwned();
            // Each lifetime scope gets one wrapper around itself. ExternallyOwned stops Autofac
            // from disposing the wrapper, which would otherwise dispose the scope it wraps.
            AF.RegistrationExtensions.Register(_builder, c => new AutofacLifetimeScope(AF.ResolutionExtensions.Resolve<AF.ILifetimeScope>(c)))
                .As<IComponentContext>()
                .As<ILifetimeScope>()
                .InstancePerLifetimeScope()
                .ExternallyOwned();
            // Open generic factories let any component take an IFactory and create instances from
            // the lifetime scope that Autofac injects into the factory.
            AF.RegistrationExtensions.RegisterGeneric(_builder, typeof(ContainerFactory<>)).As(typeof(IFactory<>));
            AF.RegistrationExtensions.RegisterGeneric(_builder, typeof(ContainerFactory<,>)).As(typeof(IFactory<,>));
            AF.RegistrationExtensions.RegisterGeneric(_builder, typeof(ContainerFactory<,,>)).As(typeof(IFactory<,,>));
        }
    }
}
