/*
 * Shows a trade side in the user's language; every value other than Buy is labeled as Sell.
 */
using Common.Domain.Traders;
using Mobile.LocalizedStrings;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    public sealed class TradeSideToStringConverter : ValueConverter<TradeSide, string>
    {
        public static readonly TradeSideToStringConverter Instance = new TradeSideToStringConverter();

        protected override string TypedConvert(TradeSide value, object parameter)
        {
            return value == TradeSide.Buy ? MobileStrings.Buy : MobileStrings.Sell;
        }
    }
}
