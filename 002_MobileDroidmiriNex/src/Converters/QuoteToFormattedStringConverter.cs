/*
 * Formats a quote price as a SpannableString whose leading part and trailing digits get separate
 * absolute text sizes. Subclasses change only the span properties, and a missing quote renders as
 * "-".
 */
using Android.Text;
using Android.Text.Style;
using Common.Domain.Symbols.Quotes;
using Mobile.ViewModels.Converters;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public class QuoteToFormattedStringConverter : ValueConverter<Quote?, string>
    {
        public static readonly QuoteToFormattedStringConverter Instance = new QuoteToFormattedStringConverter();

        protected virtual AbsoluteSizeSpan MainSpan { get; } = new AbsoluteSizeSpan(16, true);
        protected virtual AbsoluteSizeSpan PipsSpan { get; } = new AbsoluteSizeSpan(12, true);

        protected virtual SpannableString NoValueToConvertSpannableString { get; } = new SpannableString("-");
        
        protected QuoteToFormattedStringConverter()
        {
        }

        protected override string TypedConvert(Quote? value, object parameter)
        {
            // Bindings receive only plain text, because ToString drops the spans; callers that
            // need the sizes must call Convert directly.
            return Convert(value).ToString();
        }

        public ISpannable Convert(Quote? value)
        {
            if (!value.HasValue)
            {
                // Every missing quote returns this same shared instance.
                return NoValueToConvertSpannableString;
            }

            var quote = value.Value;
            var valueString = quote.GetFormattedPrice();

            var result = new SpannableString(valueString);
            // Example: the formatted price "1.23456" with PointDigits 2 has length 7, so
            // mainPartLength is 5. "1.234" then takes MainSpan and "56" takes PipsSpan.
            var mainPartLength = valueString.Length - quote.DigitsInfo.PointDigits;

            // ExclusiveExclusive keeps text inserted at either edge of a span outside that span.
            result.SetSpan(MainSpan, 0, mainPartLength, SpanTypes.ExclusiveExclusive);
            result.SetSpan(PipsSpan, mainPartLength, valueString.Length, SpanTypes.ExclusiveExclusive);

            return result;
        }
    }
}
