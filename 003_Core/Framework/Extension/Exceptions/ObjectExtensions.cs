using System;

namespace Core.Framework.Extension.Exceptions
{
    public static class ObjectExtensions
    {
        /// <summary>Returns the value, or throws when it is null.</summary>
        public static T NotNull<T>(this T value) where T : class
        {
            return value ?? throw new NullReferenceException($"Value of type {typeof(T).Name} is null");
        }

        /// <summary>Returns the value of a nullable struct, or throws when it has none.</summary>
        public static T NotNull<T>(this T? value) where T : struct
        {
            return value ?? throw new NullReferenceException($"Value of type {typeof(T).Name}? is null");
        }
    }
}
