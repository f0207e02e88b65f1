/*
 * Quote formatter for market depth that reuses the base conversion and supplies an empty
 * SpannableString through the no-value property.
 */
using Android.Text;

namespace Mobile.Droid.miriNex.Converters;

public sealed class MarketDepthQuoteToFormattedStringConverter : QuoteToFormattedStringConverter
{
	private MarketDepthQuoteToFormattedStringConverter()
	{
	}

	public static MarketDepthQuoteToFormattedStringConverter Instance { get; } = new();

	protected override SpannableString NoValueToConvertSpannableString { get; } = new SpannableString("");
}
