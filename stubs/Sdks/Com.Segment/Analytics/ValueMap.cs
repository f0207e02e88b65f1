// Stand-in for Segment's ValueMap: the string-keyed values of traits and properties.
using System.Collections;
using System.Collections.Generic;

namespace Com.Segment.Analytics
{
    public class ValueMap : Java.Lang.Object
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public ValueMap PutValue(string key, Java.Lang.Object value)
        {
            _values[key] = value;
            return this;
        }

        public void PutAll(IDictionary values)
        {
            foreach (DictionaryEntry entry in values)
            {
                _values[entry.Key.ToString()] = entry.Value;
            }
        }

        public override string ToString() => Sdks.SdkLog.Format(_values);
    }
}
