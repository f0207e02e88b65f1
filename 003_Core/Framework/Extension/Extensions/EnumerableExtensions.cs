using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Core.Framework.Extension.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>The position of the first item that matches, or -1.</summary>
        public static int IndexOf<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            var index = 0;
            foreach (var item in source)
            {
                if (predicate(item))
                {
                    return index;
                }

                index++;
            }

            return -1;
        }

        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                collection.Add(item);
            }
        }

        /// <summary>"[A, B]": the items' type names, for log lines; "null" for no list.</summary>
        public static string FormatForLog(this IEnumerable source)
        {
            return source == null ? "null" : "[" + string.Join(", ", source.Cast<object>().Select(item => item?.GetType().Name ?? "null")) + "]";
        }

        /// <summary>A dictionary of the sequence; when two items share a key, <paramref name="onCollision"/> gives the value kept.</summary>
        public static Dictionary<TKey, TValue> ToDictionary<TSource, TKey, TValue>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector,
            Func<TSource, TValue> valueSelector, Func<TKey, TValue, TValue, TValue> onCollision)
        {
            var dictionary = new Dictionary<TKey, TValue>();
            foreach (var item in source)
            {
                var key = keySelector(item);
                var value = valueSelector(item);
                dictionary[key] = dictionary.TryGetValue(key, out var existing) ? onCollision(key, existing, value) : value;
            }

            return dictionary;
        }

        /// <summary>The position of <paramref name="item"/> in the sequence, or -1 when it is absent or the sequence is null.</summary>
        public static int IndexOf(this IEnumerable source, object item)
        {
            if (source == null)
            {
                return -1;
            }

            if (source is IList list)
            {
                return list.IndexOf(item);
            }

            var index = 0;
            foreach (var element in source)
            {
                if (Equals(element, item))
                {
                    return index;
                }

                index++;
            }

            return -1;
        }

        /// <summary>The number of items of a non-generic sequence; 0 for null.</summary>
        public static int GetCount(this IEnumerable source)
        {
            if (source == null)
            {
                return 0;
            }

            if (source is ICollection collection)
            {
                return collection.Count;
            }

            var count = 0;
            foreach (var unused in source)
            {
                count++;
            }

            return count;
        }

        public static bool IsEmpty<T>(this IEnumerable<T> source)
        {
            return !source.Any();
        }

        public static bool IsNullOrEmpty<T>(this ICollection<T> source)
        {
            return source == null || source.Count == 0;
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
            }
        }

        public static string JoinToString<T>(this IEnumerable<T> source, string separator)
        {
            return string.Join(separator, source);
        }

        /// <summary>True when <paramref name="item"/> is the last element of the list.</summary>
        public static bool IsLast<T>(this IReadOnlyList<T> source, T item)
        {
            return source.Count > 0 && EqualityComparer<T>.Default.Equals(source[source.Count - 1], item);
        }

        /// <summary>The pairs as "key=value" separated by commas (handy in logs).</summary>
        public static string AsString<TKey, TValue>(this IDictionary<TKey, TValue> source)
        {
            return source == null ? "<NULL>" : string.Join(", ", source.Select(p => $"{p.Key}={p.Value}"));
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
