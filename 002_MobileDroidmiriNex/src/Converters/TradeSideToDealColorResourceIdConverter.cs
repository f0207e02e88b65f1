/*
 * Binding converter that returns the colour resource id for a trade side, taken entirely from the
 * ToColorId extension on TradeSide; the parameter is ignored.
 */
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Extensions;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Converters
{
    public sealed class TradeSideToDealColorResourceIdConverter : ValueConverter<TradeSide, int>
    {
        public static readonly TradeSideToDealColorResourceIdConverter Instance = new TradeSideToDealColorResourceIdConverter();

        protected override int TypedConvert(TradeSide value, object parameter)
        {
            return value.ToColorId();
        }
    }
}
