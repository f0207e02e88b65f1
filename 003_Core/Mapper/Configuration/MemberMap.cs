using System;

namespace Core.Mapper.Configuration
{
    /// <summary>
    /// One stored member of a mapped class: its storage key, and how to read and write it.
    /// </summary>
    public sealed class MemberMap
    {
        private readonly Func<object, object> _getter;
        private readonly Action<object, object> _setter;

        public MemberMap(string key, MemberMapKind kind, Type valueType, Func<object, object> getter, Action<object, object> setter)
        {
            Key = key;
            Kind = kind;
            ValueType = valueType;
            _getter = getter;
            _setter = setter;
        }

        public string Key { get; }

        public MemberMapKind Kind { get; }

        public Type ValueType { get; }

        public object GetValue(object instance) => _getter(instance);

        public void SetValue(object instance, object value) => _setter(instance, value);
    }
}
