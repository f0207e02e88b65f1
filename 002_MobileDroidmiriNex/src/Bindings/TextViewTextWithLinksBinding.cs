/*
 * One-way binding that renders the bound string as HTML with legacy parsing; a null value shows as
 * empty text.
 */
using Android.Text;
using Android.Text.Method;
using Android.Widget;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Shows the bound HTML text with its links tappable.
    /// </summary>
    public class TextViewTextWithLinksBinding : MvxAndroidTargetBinding<TextView, string>
    {
        public TextViewTextWithLinksBinding(TextView textView) : base(textView)
        {
        }

        protected override void SetValueImpl(TextView target, string value)
        {
            target.TextFormatted = Html.FromHtml(value ?? string.Empty, FromHtmlOptions.ModeLegacy);
            // Without this movement method, link spans in the text are drawn but do not respond to
            // taps.
            target.MovementMethod = LinkMovementMethod.Instance;
        }
    }
}
