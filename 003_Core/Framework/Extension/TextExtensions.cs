using System.Globalization;

namespace Core.Framework.Extension
{
    public static class TextExtensions
    {
        /// <summary>Formats with one argument in the current culture.</summary>
        public static string Format(this string format, object argument)
        {
            return string.Format(CultureInfo.CurrentCulture, format, argument);
        }

        /// <summary>"jOHN" becomes "John": the first letter upper case, the rest lower case.</summary>
        public static string OnlyFirstLetterInUpperCase(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            return char.ToUpperInvariant(value[0]) + value.Substring(1).ToLowerInvariant();
        }
    }
}
