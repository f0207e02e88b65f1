// Stand-in for android.text.SpannableStringBuilder: editable text with spans.
using System.Linq;
using Java.Lang;

namespace Android.Text
{
    public class SpannableStringBuilder : SpannedText, IEditable
    {
        public SpannableStringBuilder()
        {
        }

        public SpannableStringBuilder(string text)
        {
            Text.Append(text);
        }

        public SpannableStringBuilder(ICharSequence text)
        {
            Append(text);
        }

        public SpannableStringBuilder Append(string text)
        {
            Text.Append(text);
            return this;
        }

        public SpannableStringBuilder Append(ICharSequence text)
        {
            var start = Text.Length;
            Text.Append(text?.ToString());
            // Only SpannedText spans come along, shifted by the prior length; Android takes any
            // Spanned's spans.
            if (text is SpannedText spanned)
            {
                _spans.AddRange(spanned.Spans.Select(s => (s.What, s.Start + start, s.End + start, s.Flags)));
            }

            return this;
        }

        public void Clear()
        {
            Text.Clear();
            _spans.Clear();
        }
    }
}
