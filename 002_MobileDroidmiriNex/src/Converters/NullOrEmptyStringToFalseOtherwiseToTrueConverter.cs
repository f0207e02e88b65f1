/*
 * Turns a string into true when it has at least one character, and into false for null or empty.
 */
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class NullOrEmptyStringToFalseOtherwiseToTrueConverter : ValueConverter<string, bool>
	{
		public static readonly NullOrEmptyStringToFalseOtherwiseToTrueConverter Instance = new NullOrEmptyStringToFalseOtherwiseToTrueConverter();

		private NullOrEmptyStringToFalseOtherwiseToTrueConverter()
		{
		}

		protected override bool TypedConvert(string value, object parameter)
		{
			// Text made only of whitespace, such as " ", counts as non-empty and gives true.
			return !string.IsNullOrEmpty(value);
		}
	}
}
