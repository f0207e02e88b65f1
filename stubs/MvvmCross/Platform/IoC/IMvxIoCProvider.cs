// Stand-in for MvvmCross: the IoC container behind Mvx.
using System;

namespace MvvmCross.Platform.IoC
{
    public interface IMvxIoCProvider
    {
        bool CanResolve<T>() where T : class;

        T Resolve<T>() where T : class;

        bool TryResolve<T>(out T resolved) where T : class;

        void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class;

        void RegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class;
    }
}
