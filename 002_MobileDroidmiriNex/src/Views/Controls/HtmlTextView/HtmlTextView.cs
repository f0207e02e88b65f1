/*
 * Shows HTML as formatted text using legacy parsing. The link movement method set in the
 * constructor lets taps on its links act, and a null Html shows empty text.
 */
using Android.Content;
using Android.Text.Method;
using Android.Util;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Controls.HtmlTextView
{
    /// <summary>
    /// A text view showing HTML text, its links tappable.
    /// </summary>
    public class HtmlTextView : TextView
    {
        private string _html;

        public HtmlTextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            MovementMethod = LinkMovementMethod.Instance;
        }

        public string Html
        {
            get => _html;
            set
            {
                _html = value;
                TextFormatted = Android.Text.Html.FromHtml(value ?? string.Empty, Android.Text.FromHtmlOptions.ModeLegacy);
            }
        }
    }
}
