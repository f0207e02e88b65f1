/*
 * Turns an Android Intent into a string dictionary of launch parameters: a data URI wins outright
 * as a single deeplink entry, and otherwise the string extras are copied.
 */
using System.Collections.Generic;

using Android.Content;

using Core.Framework.Extension.Exceptions;

namespace Mobile.Droid.miriNex.Infrastructure.DeepLinks
{
    internal class IntentParameterTranslator
    {
        public static IDictionary<string, string> Translate(Intent intent)
        {
            string deepLink = intent?.Data?.ToString();
            // A non-blank data URI returns at once, so any extras on the same intent are ignored.
            if (!string.IsNullOrWhiteSpace(deepLink))
            {
                return new Dictionary<string, string>
                {
                    {"deeplink", deepLink.NotNull()},
                };
            }

            Dictionary<string, string> parameters = new Dictionary<string, string>();

            // A null intent, or one without extras, yields an empty dictionary rather than null.
            if (!(intent?.Extras is { } extras))
            {
                return parameters;
            }

            foreach (string key in extras.KeySet())
            {
                // The shared-stream extra is always left out.
                if (key == Intent.ExtraStream)
                {
                    continue;
                }

                string value = extras.GetString(key);
                // Extras that are not strings come back null from GetString and are dropped.
                if (value == null)
                {
                    continue;
                }

                parameters[key] = value;
            }

            return parameters;
        }
    }
}
