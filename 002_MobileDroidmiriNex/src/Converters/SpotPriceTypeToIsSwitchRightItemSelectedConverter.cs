/*
 * Two-way converter for a switch whose right item means Ask. Ask converts to true and any other
 * quote type to false, and converting back gives Ask for true and Bid for false.
 */
using Common.Domain.Symbols;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// Bid is the switch's left option, ask its right one.
    /// </summary>
    public sealed class SpotPriceTypeToIsSwitchRightItemSelectedConverter : ValueConverter<QuoteType, bool>
    {
        /// <summary>
        /// Shared stateless instance; the constructor is private, so every use goes through this
        /// field.
        /// </summary>
        public static readonly SpotPriceTypeToIsSwitchRightItemSelectedConverter Instance = new SpotPriceTypeToIsSwitchRightItemSelectedConverter();

        private SpotPriceTypeToIsSwitchRightItemSelectedConverter()
        {
        }

        protected override bool TypedConvert(QuoteType value, object parameter)
        {
            return value == QuoteType.Ask;
        }

        protected override QuoteType TypedConvertBack(bool value, object parameter)
        {
            return value ? QuoteType.Ask : QuoteType.Bid;
        }
    }
}
