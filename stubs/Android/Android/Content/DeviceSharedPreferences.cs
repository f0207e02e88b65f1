// Stand-in for the device's shared preferences: named maps, each kept as an XML file in the app's data folder
// (shared_prefs/<name>.xml, as Android keeps them), so they outlive the process.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;

namespace Android.Content
{
    internal sealed class DeviceSharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        private static readonly Dictionary<string, DeviceSharedPreferences> _byName = new Dictionary<string, DeviceSharedPreferences>();
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        private readonly string _path;

        private DeviceSharedPreferences(string name)
        {
            _path = Path.Combine(Device.DataPath, "shared_prefs", name + ".xml");
            if (File.Exists(_path))
            {
                foreach (XElement entry in XElement.Load(_path).Elements())
                {
                    _values[(string)entry.Attribute("name")] = Parse(entry);
                }
            }
        }

        public IDictionary<string, object> All
        {
            get
            {
                lock (_values)
                {
                    return _values.ToDictionary(p => p.Key, p => p.Value);
                }
            }
        }

        public static DeviceSharedPreferences Named(string name)
        {
            lock (_byName)
            {
                return _byName.TryGetValue(name, out var preferences) ? preferences : _byName[name] = new DeviceSharedPreferences(name);
            }
        }

        public bool Contains(string key)
        {
            lock (_values)
            {
                return _values.ContainsKey(key);
            }
        }

        public string GetString(string key, string defValue) => Get(key, defValue);

        public long GetLong(string key, long defValue) => Get(key, defValue);

        public int GetInt(string key, int defValue) => Get(key, defValue);

        public bool GetBoolean(string key, bool defValue) => Get(key, defValue);

        public float GetFloat(string key, float defValue) => Get(key, defValue);

        public ISharedPreferencesEditor Edit() => new Editor(this);

        protected override void Dispose(bool disposing)
        {
        }

        private static object Parse(XElement entry)
        {
            string value = (string)entry.Attribute("value");
            switch (entry.Name.LocalName)
            {
                case "long":
                    return long.Parse(value, CultureInfo.InvariantCulture);
                case "int":
                    return int.Parse(value, CultureInfo.InvariantCulture);
                case "boolean":
                    return bool.Parse(value);
                case "float":
                    return float.Parse(value, CultureInfo.InvariantCulture);
                default:
                    return entry.Value;
            }
        }

        private static XElement Format(KeyValuePair<string, object> pair)
        {
            var name = new XAttribute("name", pair.Key);
            switch (pair.Value)
            {
                case string text:
                    return new XElement("string", name, text);
                case bool flag:
                    return new XElement("boolean", name, new XAttribute("value", flag ? "true" : "false"));
                default:
                    string type = pair.Value is long ? "long" : pair.Value is int ? "int" : "float";
                    return new XElement(type, name, new XAttribute("value", Convert.ToString(pair.Value, CultureInfo.InvariantCulture)));
            }
        }

        private void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            new XElement("map", _values.Where(p => p.Value != null).Select(Format)).Save(_path);
        }

        private T Get<T>(string key, T defValue)
        {
            lock (_values)
            {
                // A stored value of another type yields the default here, whereas Android throws
                // ClassCastException.
                return _values.TryGetValue(key, out var value) && value is T typed ? typed : defValue;
            }
        }

        private sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            private readonly DeviceSharedPreferences _owner;
            private readonly List<Action<Dictionary<string, object>>> _changes = new List<Action<Dictionary<string, object>>>();

            public Editor(DeviceSharedPreferences owner)
            {
                _owner = owner;
            }

            /// <summary>
            /// A null value is stored as null here, so Contains stays true, while Android treats
            /// putString with null as a remove.
            /// </summary>
            public ISharedPreferencesEditor PutString(string key, string value) => Change(v => v[key] = value);

            public ISharedPreferencesEditor PutLong(string key, long value) => Change(v => v[key] = value);

            public ISharedPreferencesEditor PutInt(string key, int value) => Change(v => v[key] = value);

            public ISharedPreferencesEditor PutBoolean(string key, bool value) => Change(v => v[key] = value);

            public ISharedPreferencesEditor PutFloat(string key, float value) => Change(v => v[key] = value);

            public ISharedPreferencesEditor Remove(string key) => Change(v => v.Remove(key));

            public ISharedPreferencesEditor Clear() => Change(v => v.Clear());

            public bool Commit()
            {
                lock (_owner._values)
                {
                    // Changes run in call order here, so a Clear after a put drops that put;
                    // Android applies Clear before all other changes of the editor.
                    _changes.ForEach(change => change(_owner._values));
                    _changes.Clear();
                    _owner.Save();
                }

                return true;
            }

            /// <summary>
            /// Writes the file at once on the calling thread here; Android's apply updates memory
            /// at once and writes to disk in the background.
            /// </summary>
            public void Apply() => Commit();

            private ISharedPreferencesEditor Change(Action<Dictionary<string, object>> change)
            {
                _changes.Add(change);
                return this;
            }
        }
    }
}
