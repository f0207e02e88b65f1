// Stand-in for android.text.Html: plain text from HTML, with links kept as URL spans.
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Android.Text.Style;

namespace Android.Text
{
    public static class Html
    {
        private static readonly Regex _token = new Regex(@"<a\s[^>]*href\s*=\s*[""']([^""']*)[""'][^>]*>(.*?)</a>|<br\s*/?>|</p>|<[^>]+>|[^<]+", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        public static ISpanned FromHtml(string source) => FromHtml(source, FromHtmlOptions.ModeLegacy);

        /// <summary>
        /// The flags are ignored and only links get spans; Android also styles bold, italic and
        /// similar tags.
        /// </summary>
        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            var text = new StringBuilder();
            var links = new System.Collections.Generic.List<(string Url, int Start, int End)>();
            foreach (Match match in _token.Matches(source ?? string.Empty))
            {
                if (match.Groups[1].Success)
                {
                    var start = text.Length;
                    text.Append(WebUtility.HtmlDecode(Regex.Replace(match.Groups[2].Value, "<[^>]+>", string.Empty)));
                    links.Add((WebUtility.HtmlDecode(match.Groups[1].Value), start, text.Length));
                }
                else if (match.Value.StartsWith("<br", System.StringComparison.OrdinalIgnoreCase) || match.Value.Equals("</p>", System.StringComparison.OrdinalIgnoreCase))
                {
                    text.Append('\n');
                }
                else if (!match.Value.StartsWith("<"))
                {
                    text.Append(WebUtility.HtmlDecode(Regex.Replace(match.Value, @"\s+", " ")));
                }
            }

            // Android keeps trailing paragraph breaks; this stub trims them.
            var spanned = new SpannableString(text.ToString().TrimEnd('\n'));
            foreach (var (url, start, end) in links)
            {
                spanned.SetSpan(new URLSpan(url), start, System.Math.Min(end, spanned.Length()), SpanTypes.ExclusiveExclusive);
            }

            return spanned;
        }
    }
}
