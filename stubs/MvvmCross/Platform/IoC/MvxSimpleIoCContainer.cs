// Stand-in for MvvmCross: a small singleton container (lazy singletons are built on first resolve).
using System;
using System.Collections.Generic;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Platform.IoC
{
    public class MvxSimpleIoCContainer : IMvxIoCProvider
    {
        private readonly Dictionary<Type, Lazy<object>> _singletons = new Dictionary<Type, Lazy<object>>();
        private readonly object _lock = new object();

        public bool CanResolve<T>() where T : class
        {
            lock (_lock)
            {
                return _singletons.ContainsKey(typeof(T));
            }
        }

        public T Resolve<T>() where T : class
        {
            // An unregistered type throws a plain MvxException here, where MvvmCross throws its
            // MvxIoCResolveException.
            return TryResolve(out T resolved) ? resolved : throw new MvxException("Failed to resolve {0}", typeof(T));
        }

        public bool TryResolve<T>(out T resolved) where T : class
        {
            Lazy<object> entry;
            lock (_lock)
            {
                _singletons.TryGetValue(typeof(T), out entry);
            }

            resolved = (T)entry?.Value;
            return entry != null;
        }

        public void RegisterSingleton<TInterface>(TInterface instance) where TInterface : class
        {
            RegisterSingleton(() => instance);
        }

        public void RegisterSingleton<TInterface>(Func<TInterface> constructor) where TInterface : class
        {
            lock (_lock)
            {
                _singletons[typeof(TInterface)] = new Lazy<object>(constructor);
            }
        }
    }
}
