// Stand-in for android.os.BaseBundle: a string-keyed map of values.
using System.Collections.Generic;
using System.Linq;

namespace Android.OS
{
    public class BaseBundle : Java.Lang.Object
    {
        private protected readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public int Size() => _values.Count;

        public bool IsEmpty => _values.Count == 0;

        public ICollection<string> KeySet() => _values.Keys.ToList();

        public bool ContainsKey(string key) => _values.ContainsKey(key);

        public void Remove(string key) => _values.Remove(key);

        public void Clear() => _values.Clear();

        public Java.Lang.Object Get(string key) => _values.TryGetValue(key, out var value) ? Box(value) : null;

        private static Java.Lang.Object Box(object value)
        {
            switch (value)
            {
                case Java.Lang.Object javaObject: return javaObject;
                case string text: return text;
                case int number: return number;
                case long number: return number;
                case bool flag: return flag;
                case double number: return new Java.Lang.Double(number);
                case float number: return new Java.Lang.Float(number);
                // Values of other types, such as byte arrays, give null here, while Android's Get
                // returns the stored value.
                default: return null;
            }
        }
    }
}
