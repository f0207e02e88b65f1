// Stand-in for MvvmCross: position and element lookups on a non-generic IEnumerable.
using System.Collections;

namespace MvvmCross.Binding.ExtensionMethods
{
    public static class MvxEnumerableExtensions
    {
        public static int GetPosition(this IEnumerable items, object item)
        {
            if (items is IList list)
            {
                return list.IndexOf(item);
            }

            int index = 0;
            foreach (object candidate in items)
            {
                if (Equals(candidate, item))
                {
                    return index;
                }

                index++;
            }

            return -1;
        }

        public static object ElementAt(this IEnumerable items, int position)
        {
            if (items is IList list)
            {
                return list[position];
            }

            int index = 0;
            foreach (object candidate in items)
            {
                if (index++ == position)
                {
                    return candidate;
                }
            }

            return null;
        }

        public static int Count(this IEnumerable items)
        {
            if (items is ICollection collection)
            {
                return collection.Count;
            }

            int count = 0;
            IEnumerator enumerator = items.GetEnumerator();
            while (enumerator.MoveNext())
            {
                count++;
            }

            return count;
        }
    }
}
