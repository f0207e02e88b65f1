// Stand-in for android.content.res.Resources.Theme: a style whose items answer theme attributes.
using Android.App;
using Android.Util;

namespace Android.Content.Res
{
    public partial class Resources
    {
        public class Theme : Java.Lang.Object
        {
            internal Theme(string style)
            {
                Style = style;
            }

            internal static Theme Default => Device.Theme;

            internal string Style { get; }

            public bool ResolveAttribute(int resid, TypedValue outValue, bool resolveRefs)
            {
                var text = Device.Table.StyleItem(Style, Device.Table.NameOf(resid).Name);
                if (text == null)
                {
                    return false;
                }

                outValue.ResourceId = Device.Table.ReferenceId(text);
                outValue.Type = outValue.ResourceId != 0 ? TypedValue.TypeReference : TypedValue.TypeString;
                outValue.String = new Java.Lang.String(resolveRefs ? Device.Table.Resolve(text, out _) : text);
                return true;
            }

            public TypedArray ObtainStyledAttributes(int[] attrs) => new TypedArray(null, attrs, null, Style);

            public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes)
            {
                // A non-zero defStyleRes wins over defStyleAttr here, while Android uses
                // defStyleRes only when defStyleAttr is 0 or not found in the theme.
                var defStyle = defStyleRes != 0 ? Device.Table.NameOf(defStyleRes).Name : null;
                if (defStyle == null && defStyleAttr != 0)
                {
                    defStyle = Device.Table.StyleItem(Style, Device.Table.NameOf(defStyleAttr).Name);
                }

                return new TypedArray(set as XmlAttributeSet, attrs, defStyle, Style);
            }
        }
    }
}
