/*
 * Registry of class-map factories keyed by type. TryGetMap builds a map on the first request and
 * caches it; MappedTypes lists every registered type, whether its map has been built or not.
 */
using System;
using System.Collections.Generic;

namespace Core.Mapper.Configuration
{
    /// <summary>
    /// Collects the class maps of an assembly; each map is made the first time it is asked for.
    /// </summary>
    public abstract class MapModule
    {
        private readonly Dictionary<Type, Func<IClassMap>> _factories = new Dictionary<Type, Func<IClassMap>>();
        private readonly Dictionary<Type, IClassMap> _maps = new Dictionary<Type, IClassMap>();

        public IEnumerable<Type> MappedTypes => _factories.Keys;

        public bool TryGetMap(Type type, out IClassMap map)
        {
            lock (_maps)
            {
                if (_maps.TryGetValue(type, out map))
                {
                    return true;
                }

                if (!_factories.TryGetValue(type, out Func<IClassMap> factory))
                {
                    return false;
                }

                // The factory runs inside the lock, so each map is built at most once, even with
                // concurrent callers.
                map = factory();
                _maps.Add(type, map);
                return true;
            }
        }

        protected void Register<T>(Func<ClassMap<T>> mapFactory)
        {
            // Dictionary.Add throws on a second registration of the same type; registering takes
            // no lock.
            _factories.Add(typeof(T), mapFactory);
        }
    }
}
