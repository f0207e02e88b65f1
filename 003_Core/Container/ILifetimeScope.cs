using System;
using Core.Container.Build;

namespace Core.Container
{
    /// <summary>
    /// A scope of the container; its own single instances and disposables end with it.
    /// </summary>
    public interface ILifetimeScope : IComponentContext, IDisposable
    {
        ILifetimeScope BeginLifetimeScope();

        /// <summary>Starts a child scope that also holds the registrations made by <paramref name="configure"/>.</summary>
        ILifetimeScope BeginLifetimeScope(Action<IContainerBuilder> configure);
    }
}
