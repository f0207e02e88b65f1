// Stand-in for the device's resource table: ids from the app's Resource class, values from Resources/values*/*.xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Android.App;

namespace Android.Content.Res
{
    internal sealed class ResourceTable
    {
        private static readonly Dictionary<string, string> _kinds = new Dictionary<string, string>
        {
            ["Attribute"] = "attr", ["Dimension"] = "dimen", ["Animation"] = "anim", ["Boolean"] = "bool",
        };

        private readonly Dictionary<int, (string Type, string Name)> _names = new Dictionary<int, (string, string)>();
        private readonly Dictionary<(string Type, string Name), int> _ids = new Dictionary<(string, string), int>();
        private readonly Dictionary<(string Type, string Name), XElement> _values = new Dictionary<(string, string), XElement>();
        private readonly Dictionary<string, Dictionary<string, int>> _enums = new Dictionary<string, Dictionary<string, int>>();

        public ResourceTable(Assembly appAssembly, string directory)
        {
            Directory = directory;
            AddIds(typeof(Android.Resource), true);
            var resourceClass = appAssembly?.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            if (resourceClass != null)
            {
                AddIds(resourceClass, false);
                if (resourceClass.GetNestedType("Styleable") is Type styleable)
                {
                    AddStyleableAttributeNames(styleable);
                }
            }

            // Only these three framework colors exist here; Android's framework defines many more.
            _values[("android:color", "black")] = new XElement("color", "#FF000000");
            _values[("android:color", "white")] = new XElement("color", "#FFFFFFFF");
            _values[("android:color", "transparent")] = new XElement("color", "#00000000");
            // Only the unqualified values folder is read, so qualified folders such as values-fr
            // are never used, unlike Android, which picks the values matching the configuration.
            var values = directory == null ? null : Path.Combine(directory, "values");
            if (values != null && System.IO.Directory.Exists(values))
            {
                foreach (var file in System.IO.Directory.GetFiles(values, "*.xml").OrderBy(f => f, StringComparer.Ordinal))
                {
                    var root = XDocument.Load(file).Root;
                    foreach (var attr in root?.Descendants("attr").Where(a => a.Elements().Any()) ?? Enumerable.Empty<XElement>())
                    {
                        _enums[(string)attr.Attribute("name")] = attr.Elements().ToDictionary(e => (string)e.Attribute("name"), e => ParseInt((string)e.Attribute("value")));
                    }

                    foreach (var element in root?.Elements() ?? Enumerable.Empty<XElement>())
                    {
                        var type = element.Name.LocalName == "item" ? (string)element.Attribute("type") : element.Name.LocalName;
                        type = type switch { "string-array" => "array", "integer-array" => "array", "declare-styleable" => null, _ => type };
                        var name = (string)element.Attribute("name");
                        if (type != null && name != null)
                        {
                            // A later file or element with the same type and name silently
                            // replaces the earlier one; aapt rejects duplicate resources.
                            _values[(type, name.Replace('.', '_'))] = element;
                        }
                    }
                }
            }
        }

        public string Directory { get; }

        public (string Type, string Name) NameOf(int id) => _names.TryGetValue(id, out var name) ? name : (null, null);

        public int IdOf(string type, string name) => _ids.TryGetValue((type, name), out var id) ? id : 0;

        public bool IsFramework(int id) => (id & 0xff000000) == 0x01000000;

        public string LayoutFile(int id)
        {
            var (type, name) = NameOf(id);
            var file = type == "layout" ? FindFile("layout", name) : null;
            if (file == null)
            {
                throw new Resources.NotFoundException($"Resource ID #0x{id:x} (layout {name}) has no file");
            }

            return file;
        }

        /// <summary>The file of a resource in a folder of this type ("layout", "drawable" …), the exact name first, then ignoring case.</summary>
        public string FindFile(string type, string name)
        {
            if (Directory == null || name == null)
            {
                return null;
            }

            // Any folder whose name starts with the type matches, shortest name first, so layout
            // wins over layout-land whatever the configuration; Android picks the folder whose
            // qualifiers best match the device.
            var options = new EnumerationOptions { MatchCasing = MatchCasing.CaseInsensitive, RecurseSubdirectories = false };
            var folders = System.IO.Directory.GetDirectories(Directory, type + "*", options).OrderBy(f => f.Length).ToArray();
            return folders.SelectMany(f => System.IO.Directory.GetFiles(f, name + ".*")).FirstOrDefault()
                ?? folders.SelectMany(f => System.IO.Directory.GetFiles(f, name + ".*", options)).FirstOrDefault();
        }

        public XElement Value(int id)
        {
            var (type, name) = NameOf(id);
            return type != null && _values.TryGetValue((type, name), out var element) ? element : null;
        }

        public XElement Value(string type, string name) => _values.TryGetValue((type, name), out var element) ? element : null;

        /// <summary>Follows "@type/name" references down to the text of a value element.</summary>
        public string Resolve(string text, out int resourceId)
        {
            resourceId = 0;
            if (text != null && text.StartsWith("?"))
            {
                text = StyleItem(Device.Theme?.Style, text.Substring(text.IndexOf('/') + 1).Split(':').Last()) ?? text;
            }

            for (var depth = 0; depth < 10 && text != null && text.StartsWith("@") && text.Contains('/'); depth++)
            {
                var slash = text.IndexOf('/');
                var type = text.Substring(1, slash - 1).Replace("+", string.Empty);
                var name = text.Substring(slash + 1).Replace('.', '_');
                resourceId = IdOf(type, name);
                var element = Value(type, name);
                if (element == null)
                {
                    return text;
                }

                text = element.Value.Trim();
            }

            return text;
        }

        public int ReferenceId(string text)
        {
            if (text == null || !text.StartsWith("@") || !text.Contains('/'))
            {
                return 0;
            }

            var slash = text.IndexOf('/');
            var type = text.Substring(1, slash - 1).Replace("+", string.Empty);
            var framework = type.StartsWith("android:");
            return IdOf(framework ? "android:" + type.Substring(8) : type, text.Substring(slash + 1).Replace('.', '_'));
        }

        /// <summary>Finds an item of a style ("@style/X" or "X"), following its parents.</summary>
        public string StyleItem(string style, string itemName)
        {
            for (var depth = 0; depth < 20 && !string.IsNullOrEmpty(style); depth++)
            {
                var name = style.StartsWith("@") ? style.Substring(style.IndexOf('/') + 1) : style;
                var element = Value("style", name.Replace('.', '_'));
                var item = element?.Elements("item").FirstOrDefault(i => ((string)i.Attribute("name"))?.Split(':').Last() == itemName);
                if (item != null)
                {
                    return item.Value.Trim();
                }

                style = (string)element?.Attribute("parent") ?? (name.Contains('.') ? name.Substring(0, name.LastIndexOf('.')) : null);
            }

            return null;
        }

        /// <summary>Reads an integer attribute value: a number, or names of the attr's enum/flag values joined by '|'.</summary>
        public int? IntValue(string attrName, string text)
        {
            if (text == null)
            {
                return null;
            }

            if (_enums.TryGetValue(attrName, out var names) && text.Split('|').All(part => names.ContainsKey(part.Trim())))
            {
                return text.Split('|').Aggregate(0, (value, part) => value | names[part.Trim()]);
            }

            if (text.StartsWith("#"))
            {
                return ParseColor(text);
            }

            if (text.StartsWith("0x"))
            {
                return ParseInt(text);
            }

            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var number) ? number : null;
        }

        public static int ParseInt(string text) => text.StartsWith("0x") ? (int)uint.Parse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture) : int.Parse(text, CultureInfo.InvariantCulture);

        public static string UnescapeString(string text)
        {
            text = text.Trim();
            if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')
            {
                text = text.Substring(1, text.Length - 2);
            }

            return Regex.Replace(text, @"\\(.)", m => m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "t" ? "\t" : m.Groups[1].Value);
        }

        public static int ParseColor(string text)
        {
            var hex = text.Trim().TrimStart('#');
            if (hex.Length == 3 || hex.Length == 4)
            {
                hex = string.Concat(hex.Select(c => new string(c, 2)));
            }

            var value = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return (int)(hex.Length == 6 ? 0xff000000 | value : value);
        }

        public static bool TryParseDimension(string text, Android.Util.DisplayMetrics metrics, out float value)
        {
            var valid = Regex.IsMatch(text.Trim(), @"^-?[0-9.]+\s*(dp|dip|sp|px|pt|in|mm)?$");
            value = valid ? ParseDimension(text, metrics) : 0;
            return valid;
        }

        public static float ParseDimension(string text, Android.Util.DisplayMetrics metrics)
        {
            var match = Regex.Match(text.Trim(), @"^(-?[0-9.]+)\s*(dp|dip|sp|px|pt|in|mm)?$");
            if (!match.Success)
            {
                throw new Resources.NotFoundException($"Not a dimension: {text}");
            }

            var number = float.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture);
            return match.Groups[2].Value switch
            {
                "dp" or "dip" => number * metrics.Density,
                "sp" => number * metrics.ScaledDensity,
                "pt" => number * metrics.Xdpi / 72f,
                "in" => number * metrics.Xdpi,
                "mm" => number * metrics.Xdpi / 25.4f,
                _ => number,
            };
        }

        private void AddIds(Type resourceClass, bool framework)
        {
            foreach (var nested in resourceClass.GetNestedTypes())
            {
                var type = _kinds.TryGetValue(nested.Name, out var kind) ? kind : nested.Name.ToLowerInvariant();
                foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                {
                    var id = (int)field.GetValue(null);
                    var name = !framework ? field.Name : type == "attr" ? char.ToLowerInvariant(field.Name[0]) + field.Name.Substring(1) : ToSnakeCase(field.Name);
                    var key = (framework ? "android:" + type : type, name);
                    _ids[key] = id;
                    if (type != "styleable")
                    {
                        _names[id] = key;
                    }
                }
            }
        }

        /// <summary>Names the attributes of each styleable from its index fields (X_name, X_android_name), framework ones too.</summary>
        private void AddStyleableAttributeNames(Type styleable)
        {
            var fields = styleable.GetFields(BindingFlags.Public | BindingFlags.Static);
            foreach (var array in fields.Where(f => f.FieldType == typeof(int[])))
            {
                var ids = (int[])array.GetValue(null);
                foreach (var index in fields.Where(f => f.FieldType == typeof(int) && f.Name.StartsWith(array.Name + "_")))
                {
                    var position = (int)index.GetValue(null);
                    var name = index.Name.Substring(array.Name.Length + 1);
                    if (position < ids.Length && !_names.ContainsKey(ids[position]))
                    {
                        _names[ids[position]] = name.StartsWith("android_") ? ("android:attr", name.Substring(8)) : ("attr", name);
                    }
                }
            }
        }

        private static string ToSnakeCase(string name) => Regex.Replace(name, "(?<=[a-z0-9])([A-Z])", "_$1").ToLowerInvariant();
    }
}
