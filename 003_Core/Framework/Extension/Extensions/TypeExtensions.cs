/*
 * Tells whether a type is marked with a TAttribute or an attribute derived from it.
 */
using System;
using System.Reflection;

namespace Core.Framework.Extension.Extensions
{
    public static class TypeExtensions
    {
        public static bool HasAttribute<TAttribute>(this Type type) where TAttribute : Attribute
        {
            return type.GetCustomAttribute<TAttribute>() != null;
        }
    }
}
