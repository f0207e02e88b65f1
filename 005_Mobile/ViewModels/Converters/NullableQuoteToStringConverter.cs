using Common.Domain.Symbols.Quotes;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A price with the symbol's digits; a dash while there is no quote.
    /// </summary>
    public sealed class NullableQuoteToStringConverter : ValueConverter<Quote?, string>
    {
        public static readonly NullableQuoteToStringConverter Instance = new NullableQuoteToStringConverter();

        protected override string TypedConvert(Quote? value, object parameter)
        {
            return value?.GetFormattedPrice() ?? "-";
        }
    }
}
