using System;
using System.Collections.Generic;
using System.Linq;

namespace Core.Framework.Extension.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>Returns the sequence itself when it already is an array, otherwise a new array.</summary>
        public static T[] AsArray<T>(this IEnumerable<T> source)
        {
            return source as T[] ?? source.ToArray();
        }

        public static bool IsEmpty<T>(this IEnumerable<T> source)
        {
            return !source.Any();
        }

        /// <summary>Disposes every item that is <see cref="IDisposable"/>.</summary>
        public static void DisposeAllDisposable<T>(this IEnumerable<T> source)
        {
            foreach (IDisposable disposable in source.OfType<IDisposable>().ToArray())
            {
                disposable.Dispose();
            }
        }
    }
}
