// Stand-in for android.text.Spanned.
using Java.Lang;

namespace Android.Text
{
    public interface ISpanned : ICharSequence
    {
        Object[] GetSpans(int start, int end, Class type);

        int GetSpanStart(Object tag);

        int GetSpanEnd(Object tag);
    }
}
