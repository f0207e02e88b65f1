// Stand-in for android.os.Bundle: a string-keyed map of values.
using System.Collections.Generic;
using System.Linq;

namespace Android.OS
{
    public sealed class Bundle : BaseBundle, IParcelable
    {
        public Bundle()
        {
        }

        public Bundle(Bundle source)
        {
            PutAll(source);
        }

        public void PutAll(Bundle source)
        {
            // A null source is ignored here, unlike Android, where Bundle.putAll dereferences it
            // and throws.
            if (source == null)
            {
                return;
            }

            foreach (var pair in source._values)
            {
                _values[pair.Key] = pair.Value;
            }
        }

        public void PutString(string key, string value) => _values[key] = value;

        public string GetString(string key) => GetString(key, null);

        public string GetString(string key, string defaultValue) => _values.TryGetValue(key, out var value) && value is string text ? text : defaultValue;

        public void PutInt(string key, int value) => _values[key] = value;

        public int GetInt(string key, int defaultValue = 0) => _values.TryGetValue(key, out var value) && value is int number ? number : defaultValue;

        public void PutLong(string key, long value) => _values[key] = value;

        public long GetLong(string key, long defaultValue = 0) => _values.TryGetValue(key, out var value) && value is long number ? number : defaultValue;

        public void PutBoolean(string key, bool value) => _values[key] = value;

        public bool GetBoolean(string key, bool defaultValue = false) => _values.TryGetValue(key, out var value) && value is bool flag ? flag : defaultValue;

        public void PutByteArray(string key, byte[] value) => _values[key] = value;

        public byte[] GetByteArray(string key) => _values.TryGetValue(key, out var value) ? value as byte[] : null;

        internal object GetRaw(string key) => _values.TryGetValue(key, out var value) ? value : null;

        internal void PutRaw(string key, object value) => _values[key] = value;
    }
}
