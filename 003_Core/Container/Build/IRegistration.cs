using System;

namespace Core.Container.Build
{
    /// <summary>
    /// One registration being made; names the services it is resolved as.
    /// </summary>
    public interface IRegistration
    {
        IRegistration As<TService>();

        IRegistration As(Type serviceType);

        /// <summary>Also resolves the registration as its own implementation type.</summary>
        IRegistration AsSelf();
    }
}
