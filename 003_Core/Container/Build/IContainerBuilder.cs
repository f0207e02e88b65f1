using System;
using Core.Container.Modules;

namespace Core.Container.Build
{
    /// <summary>
    /// Collects the registrations of modules before the container or a lifetime scope is built.
    /// </summary>
    public interface IContainerBuilder
    {
        /// <summary>Lets the module register its services; reads the module assembly's <c>[Export]</c> classes unless attributes are ignored.</summary>
        void RegisterModule(IAssemblyModule module);

        /// <summary>Registers an existing object; the container hands out this object and never disposes it.</summary>
        IRegistration RegisterInstance<T>(T instance) where T : class;

        IRegistration RegisterSingleInstance<TImplementation, TService>()
            where TImplementation : TService;

        IRegistration RegisterSingleInstance<TImplementation, TService1, TService2>()
            where TImplementation : TService1, TService2;

        IRegistration RegisterSingleInstance<TImplementation, TService1, TService2, TService3>()
            where TImplementation : TService1, TService2, TService3;

        IRegistration RegisterSingleInstanceAsSelf<TImplementation>();

        /// <summary>A single instance resolved as the services its registration names with <see cref="IRegistration.As{TService}"/>.</summary>
        IRegistration RegisterSingleInstance<TImplementation>();

        IRegistration RegisterInstancePerDependency<TImplementation, TService>()
            where TImplementation : TService;

        IRegistration RegisterInstancePerDependencyAsSelf<TImplementation>();

        /// <summary>Registers an open generic type; each closed type is one single instance.</summary>
        IRegistration RegisterSingleInstanceGeneric(Type openGenericType);

        /// <summary>Registers an open generic type; each lifetime scope gets its own instance of each closed type.</summary>
        IRegistration RegisterInstancePerLifetimeScopeGeneric(Type openGenericType);
    }
}
