// Stand-in for android.text.util.Linkify: turns web addresses, e-mail addresses and pattern matches into URL spans.
using System.Linq;
using System.Text.RegularExpressions;
using Android.Text.Style;
using Android.Widget;

namespace Android.Text.Util
{
    public static class Linkify
    {
        private static readonly Regex _webUrl = new Regex(@"\b(?:https?://|www\.)[^\s]+", RegexOptions.IgnoreCase);
        private static readonly Regex _email = new Regex(@"\b[\w.+-]+@[\w-]+(?:\.[\w-]+)+\b");

        public static bool AddLinks(TextView text, MatchOptions mask)
        {
            var added = false;
            // Only the web-address and e-mail flags are acted on here, and the phone-number bit of
            // the mask is ignored, unlike Android, which links phone numbers for it.
            if ((mask & MatchOptions.WebUrls) != 0)
            {
                added |= AddLinks(text, _webUrl, m => m.StartsWith("www.") ? "http://" + m : m);
            }

            if ((mask & MatchOptions.EmailAddresses) != 0)
            {
                added |= AddLinks(text, _email, m => "mailto:" + m);
            }

            return added;
        }

        internal static bool AddLinks(TextView text, Regex regex, System.Func<string, string> url)
        {
            var spannable = text.TextFormatted as ISpannable ?? new SpannableString(text.TextFormatted);
            var matches = regex.Matches(spannable.ToString()).Cast<Match>().ToArray();
            foreach (var match in matches)
            {
                spannable.SetSpan(new URLSpan(url(match.Value)), match.Index, match.Index + match.Length, SpanTypes.ExclusiveExclusive);
            }

            if (matches.Length > 0)
            {
                text.TextFormatted = spannable;
                text.MovementMethod ??= Android.Text.Method.LinkMovementMethod.Instance;
            }

            return matches.Length > 0;
        }
    }
}
