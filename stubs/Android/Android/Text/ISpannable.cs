// Stand-in for android.text.Spannable.
using Java.Lang;

namespace Android.Text
{
    public interface ISpannable : ISpanned
    {
        void SetSpan(Object what, int start, int end, SpanTypes flags);

        void RemoveSpan(Object what);
    }
}
