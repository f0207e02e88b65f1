// Stand-in for android.content.res.TypedArray: styled attribute values read from layout XML, styles and the theme.
using System.Globalization;
using System.Linq;
using Android.App;
using Android.Util;

namespace Android.Content.Res
{
    public class TypedArray : Java.Lang.Object
    {
        private readonly string[] _names;
        private readonly string[] _raw;

        internal TypedArray(XmlAttributeSet set, int[] attrs, string defStyle, string theme)
        {
            _names = attrs.Select(a => Device.Table.NameOf(a).Name).ToArray();
            var style = set?.Find("style");
            _raw = _names.Select(name => name == null ? null
                : set?.Find(name) ?? Device.Table.StyleItem(style, name) ?? Device.Table.StyleItem(defStyle, name) ?? Device.Table.StyleItem(theme, name)).ToArray();
        }

        public int Length() => _raw.Length;

        public bool HasValue(int index) => Raw(index) != null;

        public string GetString(int index) => Resolved(index) is string text ? ResourceTable.UnescapeString(text) : null;

        public string GetText(int index) => GetString(index);

        public bool GetBoolean(int index, bool defValue) => bool.TryParse(Resolved(index), out var value) ? value : defValue;

        public int GetInt(int index, int defValue) => Device.Table.IntValue(_names[index], Resolved(index)) ?? defValue;

        public int GetInteger(int index, int defValue) => GetInt(index, defValue);

        public float GetFloat(int index, float defValue) =>
            float.TryParse(Resolved(index), NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : defValue;

        public float GetDimension(int index, float defValue) =>
            Resolved(index) is string text && ResourceTable.TryParseDimension(text, Device.Resources.DisplayMetrics, out var value) ? value : defValue;

        public int GetDimensionPixelSize(int index, int defValue) => (int)(GetDimension(index, defValue - 0.5f) + 0.5f);

        public int GetDimensionPixelOffset(int index, int defValue) => (int)GetDimension(index, defValue);

        public int GetResourceId(int index, int defValue)
        {
            var id = Device.Table.ReferenceId(Raw(index));
            return id != 0 ? id : defValue;
        }

        public Android.Graphics.Color GetColor(int index, int defValue) => new Android.Graphics.Color(GetColorArgb(index, defValue));

        internal int GetColorArgb(int index, int defValue) => Resolved(index) is string text && text.StartsWith("#") ? ResourceTable.ParseColor(text) : defValue;

        /// <summary>
        /// Recycle does nothing, so the array stays usable; Android returns it to a pool and throws
        /// if it is used after recycling.
        /// </summary>
        public void Recycle()
        {
        }

        private string Raw(int index) => index >= 0 && index < _raw.Length ? _raw[index] : null;

        private string Resolved(int index) => Raw(index) is string text && text != "@null" && Device.Table.Resolve(text, out _) is string value && !value.StartsWith("?") ? value : null;
    }
}
