// Stand-in for MvvmCross: static access to the IoC provider the setup installs.
using System;
using MvvmCross.Platform.IoC;

namespace MvvmCross.Platform
{
    public static class Mvx
    {
        private static IMvxIoCProvider _ioCProvider;

        public static IMvxIoCProvider IoCProvider
        {
            // Using this before any provider is set creates an empty container here, while
            // MvvmCross relies on its setup to install one.
            get => _ioCProvider ?? (_ioCProvider = new MvxSimpleIoCContainer());
            set => _ioCProvider = value;
        }

        public static bool CanResolve<T>() where T : class => IoCProvider.CanResolve<T>();

        public static T Resolve<T>() where T : class => IoCProvider.Resolve<T>();

        public static bool TryResolve<T>(out T resolved) where T : class => IoCProvider.TryResolve(out resolved);

        public static void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class
            => IoCProvider.RegisterSingleton(instance);

        public static void RegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class
            => IoCProvider.RegisterSingleton(constructor);
    }
}
