/*
 * Creates a TResult from its scope. The argument is passed as a typed parameter, so it fills the
 * constructor parameter of type TArg.
 */
using AF = global::Autofac;

namespace Core.Container.Autofac
{
    internal sealed class ContainerFactory<TArg, TResult> : IFactory<TArg, TResult>
    {
        private readonly AF.ILifetimeScope _scope;

        public ContainerFactory(AF.ILifetimeScope scope)
        {
            _scope = scope;
        }

        public TResult Create(TArg argument)
        {
            return AF.ResolutionExtensions.Resolve<TResult>(_scope, new AF.TypedParameter(typeof(TArg), argument));
        }
    }
}
