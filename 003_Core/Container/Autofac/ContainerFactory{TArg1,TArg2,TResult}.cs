/*
 * Creates a TResult from its scope on each call, handing over both arguments as parameters matched
 * by their declared types TArg1 and TArg2 rather than by their position.
 */
using AF = global::Autofac;

namespace Core.Container.Autofac
{
    internal sealed class ContainerFactory<TArg1, TArg2, TResult> : IFactory<TArg1, TArg2, TResult>
    {
        private readonly AF.ILifetimeScope _scope;

        public ContainerFactory(AF.ILifetimeScope scope)
        {
            _scope = scope;
        }

        public TResult Create(TArg1 argument1, TArg2 argument2)
        {
            return AF.ResolutionExtensions.Resolve<TResult>(
                _scope,
                new AF.TypedParameter(typeof(TArg1), argument1),
                new AF.TypedParameter(typeof(TArg2), argument2));
        }
    }
}
