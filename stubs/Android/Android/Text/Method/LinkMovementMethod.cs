// Stand-in for android.text.method.LinkMovementMethod: a tap (no text layout here) clicks the text's first clickable span.
using System.Linq;
using Android.Text.Style;
using Android.Views;
using Android.Widget;

namespace Android.Text.Method
{
    public class LinkMovementMethod : BaseMovementMethod
    {
        private static LinkMovementMethod _instance;

        public static IMovementMethod Instance => _instance ??= new LinkMovementMethod();

        /// <summary>
        /// Returns true wherever the touch lands; Android looks only at spans under the touch
        /// point.
        /// </summary>
        public override bool OnTouchEvent(TextView widget, ISpannable text, MotionEvent e)
        {
            var span = text.GetSpans(0, text.Length(), Java.Lang.Class.FromType(typeof(ClickableSpan))).OfType<ClickableSpan>().FirstOrDefault();
            if (span == null)
            {
                return false;
            }

            if (e.Action == MotionEventActions.Up)
            {
                span.OnClick(widget);
            }

            return true;
        }
    }
}
