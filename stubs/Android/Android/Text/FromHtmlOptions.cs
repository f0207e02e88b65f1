// Stand-in for the android.text.Html FROM_HTML_* options.
namespace Android.Text
{
    public enum FromHtmlOptions
    {
        ModeLegacy = 0,
        ModeCompact = 63
    }
}
