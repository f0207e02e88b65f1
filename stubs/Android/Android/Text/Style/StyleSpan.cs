// Stand-in for android.text.style.StyleSpan.
using Android.Graphics;

namespace Android.Text.Style
{
    public class StyleSpan : CharacterStyle
    {
        public StyleSpan(TypefaceStyle style)
        {
            Style = style;
        }

        public TypefaceStyle Style { get; }
    }
}
