using Common.Domain.CId.EmailAlerts.PriceAlerts;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    /// <summary>
    /// Higher (greater or equal) is the switch's left option, lower (less or equal) its right one.
    /// </summary>
    public sealed class ConditionTypeToIsSwitchRightItemSelectedConverter : ValueConverter<ConditionType, bool>
    {
        public static readonly ConditionTypeToIsSwitchRightItemSelectedConverter Instance = new ConditionTypeToIsSwitchRightItemSelectedConverter();

        private ConditionTypeToIsSwitchRightItemSelectedConverter()
        {
        }

        protected override bool TypedConvert(ConditionType value, object parameter)
        {
            return value == ConditionType.LessOrEqual;
        }

        protected override ConditionType TypedConvertBack(bool value, object parameter)
        {
            return value ? ConditionType.LessOrEqual : ConditionType.GreaterOrEqual;
        }
    }
}
