/*
 * Loads each bound string into the web view as a UTF-8 HTML page with no base URL.
 */
using Android.Webkit;
using MvvmCross.Binding.Droid.Target;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Shows the bound HTML in the web view.
    /// </summary>
    public class HtmlContentBinding : MvxAndroidTargetBinding<WebView, string>
    {
        public HtmlContentBinding(WebView webView) : base(webView)
        {
        }

        protected override void SetValueImpl(WebView target, string value)
        {
            // A null value loads an empty page.
            target.LoadDataWithBaseURL(null, value ?? string.Empty, "text/html", "UTF-8", null);
        }
    }
}
