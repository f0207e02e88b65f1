/*
 * Mirror of the buy toggle converter: on only for Sell, switching on sets Sell and switching off
 * sets Buy.
 */
using Common.Domain.Traders;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// Selected state of the sell button; converting back picks the side.
    /// </summary>
    public sealed class TradeSideSellToTrueBuyToFalseConverter : ValueConverter<TradeSide, bool>
    {
        public static readonly TradeSideSellToTrueBuyToFalseConverter Instance = new TradeSideSellToTrueBuyToFalseConverter();

        protected override bool TypedConvert(TradeSide value, object parameter)
        {
            // Any side other than Sell reads as off; beside the buy converter on the same
            // property, exactly one toggle is on for Buy or Sell.
            return value == TradeSide.Sell;
        }

        protected override TradeSide TypedConvertBack(bool value, object parameter)
        {
            // Turning this toggle off picks Buy.
            return value ? TradeSide.Sell : TradeSide.Buy;
        }
    }
}
