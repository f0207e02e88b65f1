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

        /// <summary>The number typed in the text (current culture, then invariant), or 0 when there is none.</summary>
        public static decimal ParseDecimalOrDefault(this string value)
        {
            if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal result)
                || decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }

            return default;
        }
    }
}
