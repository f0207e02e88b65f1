using System.Collections.Generic;
using System.Linq;

namespace Core.Framework.Extension.Extensions
{
    public static class ObjectExtensions
    {
        /// <summary>True when the value equals one of <paramref name="values"/>.</summary>
        public static bool In<T>(this T value, params T[] values)
        {
            return values.Contains(value, EqualityComparer<T>.Default);
        }

        /// <summary>An array holding just this item.</summary>
        public static T[] AsArray<T>(this T item)
        {
            return new[] { item };
        }

        /// <summary>Casts the value; throws when it is not a <typeparamref name="T"/>.</summary>
        public static T CastTo<T>(this object value)
        {
            return (T)value;
        }
    }
}
