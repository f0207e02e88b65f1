// Stand-in for android.text.SpannableString: fixed text with spans.
using Java.Lang;

namespace Android.Text
{
    public class SpannableString : SpannedText
    {
        public SpannableString(string source)
        {
            Text.Append(source);
        }

        public SpannableString(ICharSequence source)
        {
            Text.Append(source?.ToString());
            // Only SpannedText spans are copied; Android copies the spans of any Spanned.
            if (source is SpannedText spanned)
            {
                _spans.AddRange(spanned.Spans);
            }
        }
    }
}
