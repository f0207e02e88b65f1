// Stand-in for the framework's android.webkit.WebResourceRequest implementation: a main-frame GET.
using System.Collections.Generic;

namespace Android.Webkit
{
    internal sealed class WebResourceRequest : Java.Lang.Object, IWebResourceRequest
    {
        public WebResourceRequest(string url, bool hasGesture)
        {
            Url = Android.Net.Uri.Parse(url);
            HasGesture = hasGesture;
        }

        public Android.Net.Uri Url { get; }

        /// <summary>
        /// Always a main-frame GET with no redirect and no headers, whatever the page would really
        /// send.
        /// </summary>
        public bool IsForMainFrame => true;

        public bool IsRedirect => false;

        public bool HasGesture { get; }

        public string Method => "GET";

        public IDictionary<string, string> RequestHeaders { get; } = new Dictionary<string, string>();
    }
}
