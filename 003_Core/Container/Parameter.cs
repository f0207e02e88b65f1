using System;
using AF = global::Autofac;

namespace Core.Container
{
    /// <summary>
    /// A constructor argument given at resolve time; it fills the parameter of its type.
    /// </summary>
    public sealed class Parameter
    {
        private Parameter(Type type, object value)
        {
            Type = type;
            Value = value;
        }

        public Type Type { get; }

        public object Value { get; }

        public static Parameter From<T>(T value)
        {
            return new Parameter(typeof(T), value);
        }

        internal AF.Core.Parameter ToAutofac()
        {
            return new AF.TypedParameter(Type, Value);
        }
    }
}
