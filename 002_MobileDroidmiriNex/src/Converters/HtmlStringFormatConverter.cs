/*
 * Removes HTML markup from a bound string and returns its plain text.
 */
using Android.OS;
using Android.Text;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
	public sealed class HtmlStringFormatConverter : ValueConverter<string, string>
	{
		public static readonly HtmlStringFormatConverter Instance = new HtmlStringFormatConverter();

		private HtmlStringFormatConverter()
		{
		}

		protected override string TypedConvert(string value, object parameter)
		{
			if (value == null)
			{
				return null;
			}

			// From Android N on, the overload that takes FromHtmlOptions.ModeLegacy is used, and
			// older versions use the single-argument one. ToString drops the spans, so only the
			// text, with entities decoded, remains.
			var spannableString = Build.VERSION.SdkInt >= BuildVersionCodes.N
				? new SpannableString(Html.FromHtml(value, FromHtmlOptions.ModeLegacy))
				: new SpannableString(Html.FromHtml(value));

			return spannableString.ToString();
		}
	}
}
