/*
 * Formats a margin level for display by delegating to the ToStringWithPercent extension. The
 * converter does no work of its own, and its private constructor makes the singleton the only
 * instance.
 */
using MvvmCross.Platform.Converters;
using Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class MarginLevelToStringConverter: ValueConverter<MarginLevel, string>
    {
        public static readonly MarginLevelToStringConverter Instance = new MarginLevelToStringConverter();

        private MarginLevelToStringConverter()
        {
        }

        protected override string TypedConvert(MarginLevel value, object parameter)
        {
            return value.ToStringWithPercent();
        }
    }
}
