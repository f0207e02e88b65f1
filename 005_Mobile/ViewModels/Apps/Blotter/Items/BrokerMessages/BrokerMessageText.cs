using System.Net;
using System.Text.RegularExpressions;

namespace Mobile.ViewModels.Apps.Blotter.Items.BrokerMessages
{
    /// <summary>
    /// The plain text of a message written in HTML, cut to a summary.
    /// </summary>
    public static class BrokerMessageText
    {
        private const int SummaryLength = 200;

        public static string Summarize(string html)
        {
            string text = WebUtility.HtmlDecode(Regex.Replace(html ?? string.Empty, "<[^>]*>", " "));
            text = Regex.Replace(text, @"\s+", " ").Trim();
            return text.Length <= SummaryLength ? text : text.Substring(0, SummaryLength) + "…";
        }
    }
}
