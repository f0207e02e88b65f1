using System;

namespace Core.Container
{
    /// <summary>
    /// Hands out the services registered in a container or one of its lifetime scopes.
    /// </summary>
    public interface IComponentContext
    {
        T Resolve<T>(params Parameter[] parameters);

        object Resolve(Type serviceType, params Parameter[] parameters);

        bool TryResolve<T>(out T instance);
    }
}
