// Stand-in for android.webkit.WebResourceRequest.
using System.Collections.Generic;

namespace Android.Webkit
{
    public interface IWebResourceRequest
    {
        Android.Net.Uri Url { get; }

        bool IsForMainFrame { get; }

        bool IsRedirect { get; }

        bool HasGesture { get; }

        string Method { get; }

        IDictionary<string, string> RequestHeaders { get; }
    }
}
