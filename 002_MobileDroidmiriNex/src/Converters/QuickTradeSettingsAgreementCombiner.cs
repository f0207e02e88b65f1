/*
 * Builds the quick trade agreement text: a bold header, then a space, then the localized
 * disclaimer with the broker name filled into its format placeholder.
 */
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using MvvmCross.Binding;
using MvvmCross.Binding.Combiners;

#nullable enable
namespace Mobile.Droid.miriNex.Converters
{
	public sealed class QuickTradeSettingsAgreementCombiner : MvxValueCombiner<string, string, SpannableStringBuilder>
	{
		public static readonly QuickTradeSettingsAgreementCombiner Instance = new ();

		protected override SpannableStringBuilder Convert(string header, string brokerName)
		{
			SpannableStringBuilder spannableStringBuilder = new SpannableStringBuilder(header);
			// ExclusiveExclusive keeps the bold span from growing over text appended after it, so
			// only the header is bold.
			spannableStringBuilder.SetSpan(new StyleSpan(TypefaceStyle.Bold), 0, spannableStringBuilder.Length(), SpanTypes.ExclusiveExclusive);
			spannableStringBuilder.Append(" ");
			spannableStringBuilder.Append(string.Format(LocalizedStrings.MobileStrings.QuickTradeDisclaimerContent, brokerName));
			return spannableStringBuilder;
		}
	}
}
