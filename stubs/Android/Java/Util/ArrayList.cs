// Stand-in for java.util.ArrayList.
using System.Collections.Generic;

namespace Java.Util
{
    public class ArrayList : Java.Lang.Object
    {
        private readonly List<Java.Lang.Object> _items = new List<Java.Lang.Object>();

        public ArrayList()
        {
        }

        public ArrayList(IEnumerable<Java.Lang.Object> items)
        {
            _items.AddRange(items);
        }

        public int Size() => _items.Count;

        public bool Add(Java.Lang.Object item)
        {
            _items.Add(item);
            return true;
        }

        /// <summary>
        /// Bad indexes throw ArgumentOutOfRangeException, not Java's IndexOutOfBoundsException.
        /// </summary>
        public Java.Lang.Object Get(int index) => _items[index];
    }
}
