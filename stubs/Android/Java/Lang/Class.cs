// Stand-in for java.lang.Class: wraps a managed type.
using System;

namespace Java.Lang
{
    public sealed class Class : Object
    {
        private readonly Type _type;

        private Class(Type type)
        {
            _type = type;
        }

        public string Name => _type.FullName;

        public string SimpleName => _type.Name;

        public static Class FromType(Type type) => new Class(type);

        public bool IsInstance(Object obj) => _type.IsInstanceOfType(obj);
    }
}
