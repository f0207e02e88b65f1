// Stand-in for android.webkit.WebChromeClient.
using Android.Content;

namespace Android.Webkit
{
    public class WebChromeClient : Java.Lang.Object
    {
        public virtual bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams) => false;

        public abstract class FileChooserParams : Java.Lang.Object
        {
            /// <summary>The picked file's URI when the chooser returned Ok (-1) with data, else null.</summary>
            public static Android.Net.Uri[] ParseResult(int resultCode, Intent data) =>
                resultCode == -1 && data?.Data != null ? new[] { data.Data } : null;
        }
    }
}
