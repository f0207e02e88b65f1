// Stand-in for java.lang.Class: wraps a managed type; Java class names map to the managed types that stand in for them.
using System;
using System.Linq;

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

        internal Type Type => _type;

        public static Class FromType(Type type) => new Class(type);

        public static Class ForName(string className) =>
            new Class(Android.Views.LayoutInflater.FindType(className) ?? AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType(className, false, true)).FirstOrDefault(t => t != null)
                ?? typeof(Class).Assembly.GetTypes().FirstOrDefault(t => (Attribute.GetCustomAttribute(t, typeof(Android.Runtime.RegisterAttribute), false) as Android.Runtime.RegisterAttribute)?.Name == className.Replace('.', '/'))
                ?? throw new ClassNotFoundException(className));

        public bool IsInstance(Object obj) => _type.IsInstanceOfType(obj);

        /// <summary>The public method with this (Java-cased) name taking the given parameter types, or null.</summary>
        public Reflect.Method GetMethod(string name, params Class[] parameterTypes)
        {
            var method = _type.GetMethods().FirstOrDefault(m => string.Equals(m.Name, name, StringComparison.OrdinalIgnoreCase)
                && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(parameterTypes.Select(p => p._type)));
            return method == null ? null : new Reflect.Method(method);
        }
    }
}
