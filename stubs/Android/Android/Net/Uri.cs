// Stand-in for android.net.Uri: a parsed URI string (scheme, authority, path, query, fragment).
using System;
using System.Linq;

namespace Android.Net
{
    public class Uri : Java.Lang.Object, Android.OS.IParcelable
    {
        private readonly string _text;

        private Uri(string text)
        {
            _text = text;
            var rest = text;
            var hash = rest.IndexOf('#');
            if (hash >= 0)
            {
                Fragment = System.Uri.UnescapeDataString(rest.Substring(hash + 1));
                rest = rest.Substring(0, hash);
            }

            var colon = rest.IndexOf(':');
            var slash = rest.IndexOf('/');
            if (colon > 0 && (slash < 0 || colon < slash))
            {
                Scheme = rest.Substring(0, colon);
                rest = rest.Substring(colon + 1);
            }

            var question = rest.IndexOf('?');
            if (question >= 0)
            {
                Query = System.Uri.UnescapeDataString(rest.Substring(question + 1));
                rest = rest.Substring(0, question);
            }

            if (rest.StartsWith("//"))
            {
                var end = rest.IndexOf('/', 2);
                Authority = end < 0 ? rest.Substring(2) : rest.Substring(2, end - 2);
                rest = end < 0 ? string.Empty : rest.Substring(end);
            }

            Path = Scheme != null && Authority == null && !rest.StartsWith("/") ? null : System.Uri.UnescapeDataString(rest);
        }

        public string Scheme { get; }

        public string Authority { get; }

        public string Path { get; }

        public string Query { get; }

        public string Fragment { get; }

        /// <summary>
        /// The path is decoded before splitting, so an encoded slash (%2F) splits a segment here;
        /// Android splits first and then decodes each segment.
        /// </summary>
        public string LastPathSegment => Path?.Split('/', StringSplitOptions.RemoveEmptyEntries).LastOrDefault();

        public static Uri FromFile(Java.IO.File file) => new Uri(new System.Uri(file.AbsolutePath).AbsoluteUri);

        public static Uri Parse(string uriString) => new Uri(uriString ?? throw new ArgumentNullException(nameof(uriString)));

        public override string ToString() => _text;

        public override bool Equals(object obj) => obj is Uri other && other._text == _text;

        public override int GetHashCode() => _text.GetHashCode();
    }
}
