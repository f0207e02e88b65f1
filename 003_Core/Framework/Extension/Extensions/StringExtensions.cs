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
        public static string Format(string format, params object[] arguments)
        {
            return string.Format(CultureInfo.CurrentCulture, format, arguments);
        }
    }
}
