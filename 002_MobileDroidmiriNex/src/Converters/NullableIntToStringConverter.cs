/*
 * Converts between a nullable int and its text, in both binding directions.
 */
using System;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class NullableIntToStringConverter : ValueConverter<int?, string>
	{
		public static readonly NullableIntToStringConverter Instance = new NullableIntToStringConverter();

		protected override string TypedConvert(int? value, object parameter)
		{
			// ToString on a nullable int gives an empty string for null.
			return value.ToString();
		}

		protected override int? TypedConvertBack(string value, object parameter)
		{
			// Blank or whitespace text goes back as null; other text goes to Convert.ToInt32,
			// which throws on text that is not a number or is out of range.
			return string.IsNullOrWhiteSpace(value) ? (int?)null : System.Convert.ToInt32(value);
		}
	}
}
