// Stand-in for android.text.style.UnderlineSpan.
namespace Android.Text.Style
{
    public class UnderlineSpan : CharacterStyle
    {
    }
}
