namespace Common.Domain.Symbols
{
    public static class SymbolDigitsExtensions
    {
        /// <summary>
        /// A pip is the last digit but one of prices quoted with 3 or 5 digits, else the last digit.
        /// </summary>
        public static DigitsInfo GetDigitsInfo(this ISymbol symbol)
        {
            int digits = symbol.Digits;
            return new DigitsInfo(digits, digits == 3 || digits == 5 ? digits - 1 : digits);
        }
    }
}
