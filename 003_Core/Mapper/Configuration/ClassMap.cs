/*
 * Base for declaring, for one mapped type, a list of keyed members with their kind, value type and
 * untyped accessors. Subclasses call Map, MapAsReference or MapAsCollection, which differ only in
 * the kind they record. Members keeps the order of declaration.
 */
using System;
using System.Collections.Generic;

namespace Core.Mapper.Configuration
{
    /// <summary>
    /// Says which members of <typeparamref name="T"/> are stored and under which keys; renaming a
    /// key makes data stored before unreadable.
    /// </summary>
    public abstract class ClassMap<T> : IClassMap
    {
        private readonly List<MemberMap> _members = new List<MemberMap>();

        public Type MappedType => typeof(T);

        public IReadOnlyList<MemberMap> Members => _members;

        protected void Map<TValue>(string key, Func<T, TValue> getter, Action<T, TValue> setter)
        {
            Add(key, MemberMapKind.Value, getter, setter);
        }

        protected void MapAsReference<TValue>(string key, Func<T, TValue> getter, Action<T, TValue> setter)
        {
            Add(key, MemberMapKind.Reference, getter, setter);
        }

        protected void MapAsCollection<TValue>(string key, Func<T, TValue> getter, Action<T, TValue> setter)
        {
            Add(key, MemberMapKind.Collection, getter, setter);
        }

        private void Add<TValue>(string key, MemberMapKind kind, Func<T, TValue> getter, Action<T, TValue> setter)
        {
            // A repeated key throws ArgumentException naming the map subclass.
            if (_members.Exists(m => m.Key == key))
            {
                throw new ArgumentException($"Key '{key}' is mapped twice in {GetType().Name}", nameof(key));
            }

            // The accessors are wrapped to take object and cast back. Setting null on a value-type
            // member throws NullReferenceException on unboxing, and passing the wrong instance
            // type throws InvalidCastException.
            _members.Add(new MemberMap(key, kind, typeof(TValue), o => getter((T)o), (o, v) => setter((T)o, (TValue)v)));
        }
    }
}
