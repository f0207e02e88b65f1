/*
 * Formats WebView requests, responses and errors into single-line log text, printing "null" when
 * the object itself is missing. Request and response lines join their fields with ", ". Headers
 * are rendered inside braces as key:value pairs by the shared FormatDictionary helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Webkit;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class WebClientExtensions
    {

        public static string FormatForLog(this IWebResourceRequest request)
        {
            if (request == null)
            {
                return "null";
            }

            return string.Join(", ",
                request.Url?.ToStringOrNullValue("<NULL>"),
                "IsForMainFrame: " + request.IsForMainFrame,
                request.Method,
                "headers: {" + FormatDictionary(request.RequestHeaders) + "}",
                "IsRedirect: " + GetIsRedirect(request));
        }

        private static string GetIsRedirect(IWebResourceRequest request)
        {
            // IsRedirect exists on Android from API level 24, so older devices report "unknown"
            // without touching it.
            if ((int)Build.VERSION.SdkInt < 24)
            {
                return "unknown";
            }

            // Any exception while reading the flag also yields "unknown", so logging never fails
            // on this field.
            try
            {
                bool isRedirect = request.IsRedirect;
                return isRedirect.ToString();
            }
            catch (Exception)
            {
                return "unknown";
            }
        }

        /// <summary>
        /// Null values are printed as "&lt;NULL&gt;". A null dictionary is printed as "&lt;NULL&gt;".
        /// </summary>
        private static string FormatDictionary(IDictionary<string,string> dictionary)
        {
            if (dictionary == null)
            {
                return "<NULL>";
            }

            // Pairs appear in the dictionary's enumeration order.
            return dictionary
                .Select(kvp => kvp.Key + ":" + kvp.Value.ToStringOrNullValue("<NULL>"))
                .JoinToString(", ");
        }

        public static string FormatForLog(this WebResourceResponse response)
        {
            if (response == null)
            {
                return "null";
            }

            return string.Join(", ",
                "statusCode: " + response.StatusCode,
                "mimeType: " + response.MimeType,
                "encoding: " + response.Encoding,
                "reasonPhase: " + response.ReasonPhrase,
                "headers: {" + FormatDictionary(response.ResponseHeaders) + "}");
        }

        public static string FormatForLog(this WebResourceError error)
        {
            if (error == null)
            {
                return "null";
            }

            // Positional format with the numeric error code first, followed by the description
            // text.
            return string.Format("ErrorCode: {0}, Description: {1}", error.ErrorCode, error.Description);
        }
    }
}
