// Stand-in for android.text.InputFilter.LengthFilter: keeps the text to at most Max characters.
using Java.Lang;

namespace Android.Text
{
    public class InputFilterLengthFilter : Object, IInputFilter
    {
        public InputFilterLengthFilter(int max)
        {
            Max = max;
        }

        public int Max { get; }

        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            var keep = Max - (dest.Length() - (dend - dstart));
            if (keep <= 0)
            {
                return new String(string.Empty);
            }

            // Unlike Android, a cut here may split a surrogate pair.
            return keep >= end - start ? null : source.SubSequenceFormatted(start, start + keep);
        }
    }
}
