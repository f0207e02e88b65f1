/*
 * Reuses the base quote formatting with larger text: 24 dip for the main part and 14 dip for the
 * trailing digits, instead of 16 and 12. Only the two span properties differ.
 */
using Android.Text.Style;
using Common.Domain.Symbols.Quotes;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class QuickTradeModeQuoteToFormattedStringConverter : QuoteToFormattedStringConverter
    {
        public static readonly QuickTradeModeQuoteToFormattedStringConverter Instance = new QuickTradeModeQuoteToFormattedStringConverter();

        /// <summary>
        /// The true argument makes the sizes device-independent pixels.
        /// </summary>
        protected override AbsoluteSizeSpan MainSpan { get; } = new AbsoluteSizeSpan(24, true);
        protected override AbsoluteSizeSpan PipsSpan { get; } = new AbsoluteSizeSpan(14, true);

        private QuickTradeModeQuoteToFormattedStringConverter()
        {
        }
    }
}
