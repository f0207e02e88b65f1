using System;

namespace Mobile.ViewModels.CId.WebView
{
    /// <summary>
    /// Reads the values the sign-in site puts in the query or fragment of its last address.
    /// </summary>
    public static class WebViewSignInUrl
    {
        public static string GetParameter(string url, string name)
        {
            int start = url.IndexOfAny(new[] { '?', '#' });
            if (start < 0)
            {
                return null;
            }

            foreach (string pair in url.Substring(start + 1).Split('&', '#', '?'))
            {
                int separator = pair.IndexOf('=');
                if (separator > 0 && string.Equals(pair.Substring(0, separator), name, StringComparison.OrdinalIgnoreCase))
                {
                    return Uri.UnescapeDataString(pair.Substring(separator + 1));
                }
            }

            return null;
        }
    }
}
