/*
 * Formats a margin level through the ToStringWithPercentAndHint extension, the hinted counterpart
 * of MarginLevelToStringConverter. All formatting lives in that extension; this class only exposes
 * it to bindings as a singleton.
 */
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class MarginLevelToStringWithHintConverter: ValueConverter<MarginLevel, string>
    {
        public static readonly MarginLevelToStringWithHintConverter Instance = new MarginLevelToStringWithHintConverter();

        private MarginLevelToStringWithHintConverter()
        {
        }

        protected override string TypedConvert(MarginLevel value, object parameter)
        {
            return value.ToStringWithPercentAndHint();
        }
    }
}
