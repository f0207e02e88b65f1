/*
 * Creates a TResult on each call by resolving it, with no parameters, from the scope the factory
 * was built with.
 */
using AF = global::Autofac;

namespace Core.Container.Autofac
{
    internal sealed class ContainerFactory<TResult> : IFactory<TResult>
    {
        private readonly AF.ILifetimeScope _scope;

        public ContainerFactory(AF.ILifetimeScope scope)
        {
            _scope = scope;
        }

        public TResult Create()
        {
            return AF.ResolutionExtensions.Resolve<TResult>(_scope);
        }
    }
}
