namespace Core.Framework.Extension
{
    public static class TextExtensions
    {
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
