// Stand-in for android.content.res.Resources: strings, colours, dimensions and more from the app's values files.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Util;

namespace Android.Content.Res
{
    public partial class Resources : Java.Lang.Object
    {
        private readonly ResourceTable _table;

        internal Resources(ResourceTable table)
        {
            _table = table;
        }

        public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics();

        public string GetString(int id) => ResourceTable.UnescapeString(Text(id, "string"));

        public string GetString(int id, params Java.Lang.Object[] formatArgs) => FormatJava(GetString(id), formatArgs.Select(a => (object)a?.ToString()).ToArray());

        public Java.Lang.ICharSequence GetText(int id) => new Java.Lang.String(GetString(id));

        public float GetDimension(int id) => ResourceTable.ParseDimension(Text(id, "dimen"), DisplayMetrics);

        public int GetDimensionPixelSize(int id)
        {
            var value = GetDimension(id);
            var size = (int)(value + 0.5f);
            return size != 0 || value == 0 ? size : value > 0 ? 1 : -1;
        }

        public int GetDimensionPixelOffset(int id) => (int)GetDimension(id);

        public int GetInteger(int id) => ResourceTable.ParseInt(Text(id, "integer"));

        public bool GetBoolean(int id) => bool.Parse(Text(id, "bool"));

        public void GetValue(int id, TypedValue outValue, bool resolveRefs)
        {
            var (type, _) = _table.NameOf(id);
            var text = Text(id, type);
            outValue.ResourceId = id;
            outValue.String = new Java.Lang.String(text);
            // Text that parses as a number is reported as TypeFloat and anything else as
            // TypeString, whereas Android reports the resource's own type, such as a dimension, an
            // integer or a colour.
            if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
            {
                outValue.Type = TypedValue.TypeFloat;
                outValue.Float = number;
            }
            else
            {
                outValue.Type = TypedValue.TypeString;
            }
        }

        /// <summary>
        /// The defPackage argument is ignored and only the type and name are looked up, whereas
        /// Android searches the given package and also accepts a full "package:type/name" name.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage) => _table.IdOf(defType, name);

        public string GetResourceEntryName(int resid) => _table.NameOf(resid).Name ?? throw new NotFoundException($"Unable to find resource ID #0x{resid:x}");

        public static Resources System => Device.Resources;

        public Configuration Configuration { get; } = new Configuration();

        public Android.Graphics.Color GetColor(int id) => GetColor(id, null);

        /// <summary>
        /// The theme argument is ignored, whereas Android uses it to resolve theme attributes
        /// inside colour state lists.
        /// </summary>
        public Android.Graphics.Color GetColor(int id, Theme theme) => new Android.Graphics.Color(GetColorArgb(id));

        public Android.Graphics.Drawables.Drawable GetDrawable(int id) => GetDrawable(id, null);

        /// <summary>A drawable XML file is inflated; a colour gives a colour drawable; images are blank placeholders.</summary>
        public Android.Graphics.Drawables.Drawable GetDrawable(int id, Theme theme)
        {
            var (type, name) = _table.NameOf(id);
            if (type == "color" || type == "android:color")
            {
                return new Android.Graphics.Drawables.ColorDrawable(GetColor(id));
            }

            var file = type == null ? null : _table.FindFile(type, name);
            if (file == null && type == null)
            {
                throw new NotFoundException($"Resource ID #0x{id:x}");
            }

            return file != null && file.EndsWith(".xml")
                ? Android.Graphics.Drawables.DrawableInflater.Inflate(global::System.Xml.Linq.XDocument.Load(file).Root, _table, DisplayMetrics, i => GetDrawable(i, theme))
                : new Android.Graphics.Drawables.Drawable();
        }

        internal int GetColorArgb(int id) => ResourceTable.ParseColor(Text(id, "color"));

        internal static string FormatJava(string format, object[] args)
        {
            var next = 0;
            // Only the s, d, f, x, X and % conversions are matched, and only the precision of %f
            // is applied; flags, width and the hex output of %x/%X are ignored, and a missing
            // argument prints "null" where Java's String.format throws.
            return Regex.Replace(format, @"%(?:(\d+)\$)?([-#+ 0,(]*)(\d+)?(?:\.(\d+))?([sdfxX%])", m =>
            {
                if (m.Groups[5].Value == "%")
                {
                    return "%";
                }

                var index = m.Groups[1].Success ? int.Parse(m.Groups[1].Value) - 1 : next++;
                var arg = index < args.Length ? args[index] : null;
                if (m.Groups[5].Value == "f" && double.TryParse(arg?.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
                {
                    return number.ToString("F" + (m.Groups[4].Success ? m.Groups[4].Value : "6"), CultureInfo.InvariantCulture);
                }

                return arg?.ToString() ?? "null";
            });
        }

        private System.Xml.Linq.XElement Element(int id, string expectedType)
        {
            var (type, name) = _table.NameOf(id);
            return _table.Value(id) ?? throw new NotFoundException($"Resource ID #0x{id:x} ({type ?? expectedType}/{name}) has no value");
        }

        private string Text(int id, string expectedType) => _table.Resolve(Element(id, expectedType).Value.Trim(), out _);

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }
}
