using System;
using System.Collections.Generic;
using System.Globalization;

namespace Core.Framework.Extension.Extensions
{
    public static class StringExtensions
    {
        /// <summary>True when the string is neither null nor empty.</summary>
        public static bool HasChars(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>Formats with the current culture.</summary>
        public static string Format(this string format, params object[] arguments)
        {
            return string.Format(CultureInfo.CurrentCulture, format, arguments);
        }

        /// <summary>The number typed in the text (current culture, then invariant), or null when there is none.</summary>
        public static decimal? ParseDecimalOrDefault(this string value)
        {
            if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal result)
                || decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }

            return null;
        }

        /// <summary>Splits the text into pieces of at most <paramref name="maxLength"/> characters, cutting after <paramref name="separator"/> where one is near.</summary>
        public static IEnumerable<string> ChunksUpto(this string value, int maxLength, char separator)
        {
            int start = 0;
            while (value.Length - start > maxLength)
            {
                int cut = value.LastIndexOf(separator, start + maxLength - 1, maxLength);
                int length = cut > start ? cut - start + 1 : maxLength;
                yield return value.Substring(start, length);
                start += length;
            }

            if (start < value.Length || start == 0)
            {
                yield return value.Substring(start);
            }
        }
    }
}
