// Stand-in for android.text.style.ForegroundColorSpan.
namespace Android.Text.Style
{
    public class ForegroundColorSpan : CharacterStyle
    {
        public ForegroundColorSpan(Android.Graphics.Color color)
        {
            ForegroundColor = color;
        }

        public int ForegroundColor { get; }
    }
}
