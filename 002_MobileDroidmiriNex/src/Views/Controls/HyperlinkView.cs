/*
 * Text view that underlines any non-null text it is given by wrapping the text in a span; it adds
 * no click handling of its own.
 */
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Widget;
using Java.Lang;

namespace Mobile.Droid.miriNex.Views.Controls
{
    [Register("ctrader.HyperlinkView")]
    public class HyperlinkView : TextView
    {
        public HyperlinkView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected HyperlinkView(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void SetText(ICharSequence text, BufferType type)
        {
            // Null passes through untouched. Otherwise the span covers index 0 to the full length,
            // and ExclusiveExclusive keeps text inserted at either edge from inheriting the
            // underline. The buffer type is forced to Spannable whatever type was requested.
            if (text != null)
            {
                var underlinedText = new SpannableString(text);
                underlinedText.SetSpan(new UnderlineSpan(), 0, text.Length(), SpanTypes.ExclusiveExclusive);

                base.SetText(underlinedText, TextView.BufferType.Spannable);
                return;
            }
            base.SetText(text, type);
        }
    }
}
