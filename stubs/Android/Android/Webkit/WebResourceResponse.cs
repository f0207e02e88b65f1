// Stand-in for android.webkit.WebResourceResponse.
using System.Collections.Generic;
using System.IO;

namespace Android.Webkit
{
    public class WebResourceResponse : Java.Lang.Object
    {
        public WebResourceResponse(string mimeType, string encoding, int statusCode, string reasonPhrase, IDictionary<string, string> responseHeaders, Stream data)
        {
            MimeType = mimeType;
            Encoding = encoding;
            // Any status code and reason phrase are accepted, but Android throws
            // IllegalArgumentException for a code outside 100–299 and 400–599, or for an empty
            // reason phrase.
            StatusCode = statusCode;
            ReasonPhrase = reasonPhrase;
            ResponseHeaders = responseHeaders ?? new Dictionary<string, string>();
            Data = data;
        }

        public string MimeType { get; }

        public string Encoding { get; }

        public int StatusCode { get; }

        public string ReasonPhrase { get; }

        public IDictionary<string, string> ResponseHeaders { get; }

        public Stream Data { get; }
    }
}
