/*
 * Adapts an Autofac lifetime scope to the container's own interface. Resolves go straight to the
 * wrapped scope, with each container Parameter converted to its Autofac form, and each child scope
 * is wrapped in the same way. Disposing disposes the wrapped scope together with everything it
 * owns.
 */
using System;
using System.Linq;
using Core.Container.Build;
using AF = global::Autofac;

namespace Core.Container.Autofac
{
    /// <summary>
    /// The container's scopes, handed on to an Autofac lifetime scope.
    /// </summary>
    internal sealed class AutofacLifetimeScope : IContainer
    {
        private readonly AF.ILifetimeScope _scope;

        public AutofacLifetimeScope(AF.ILifetimeScope scope)
        {
            _scope = scope;
        }

        public T Resolve<T>(params Parameter[] parameters)
        {
            return (T)Resolve(typeof(T), parameters);
        }

        public object Resolve(Type serviceType, params Parameter[] parameters)
        {
            return AF.ResolutionExtensions.Resolve(_scope, serviceType, parameters.Select(p => p.ToAutofac()));
        }

        public bool TryResolve<T>(out T instance)
        {
            if (AF.ResolutionExtensions.TryResolve(_scope, typeof(T), out object value))
            {
                instance = (T)value;
                return true;
            }

            instance = default;
            return false;
        }

        public ILifetimeScope BeginLifetimeScope()
        {
            return new AutofacLifetimeScope(_scope.BeginLifetimeScope());
        }

        public ILifetimeScope BeginLifetimeScope(Action<IContainerBuilder> configure)
        {
            // The configure callback gets a ContainerBuilder over the child's Autofac builder with
            // isRoot false, so the container services are not registered again and modules
            // registered here scan their [Export] classes.
            return new AutofacLifetimeScope(_scope.BeginLifetimeScope(b => configure(new ContainerBuilder(b, false))));
        }

        public void Dispose()
        {
            _scope.Dispose();
        }
    }
}
