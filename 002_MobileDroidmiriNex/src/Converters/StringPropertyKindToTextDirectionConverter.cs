/*
 * Chooses the text direction for an editable string property.
 */
using Android.Views;
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.Kyc.Properties.Editable.StringProperties;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class StringPropertyKindToTextDirectionConverter : ValueConverter<StringPropertyKind, TextDirection>
	{
		public static readonly StringPropertyKindToTextDirectionConverter Instance = new StringPropertyKindToTextDirectionConverter();

		private StringPropertyKindToTextDirectionConverter()
		{
		}

		protected override TextDirection TypedConvert(StringPropertyKind value, object parameter)
		{
			// Phone numbers are forced left to right so their digits keep their order in
			// right-to-left locales; every other kind follows the locale's direction.
			return value == StringPropertyKind.PhoneNumber ? TextDirection.Ltr : TextDirection.Locale;
		}
	}
}
