/*
 * Drives a buy toggle: it is on only for Buy, and switching it on sets Buy while switching it off
 * sets Sell.
 */
using Common.Domain.Traders;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// Selected state of the buy button; converting back picks the side.
    /// </summary>
    public sealed class TradeSideBuyToTrueSellToFalseConverter : ValueConverter<TradeSide, bool>
    {
        public static readonly TradeSideBuyToTrueSellToFalseConverter Instance = new TradeSideBuyToTrueSellToFalseConverter();

        protected override bool TypedConvert(TradeSide value, object parameter)
        {
            // Any side other than Buy, Sell included, reads as off.
            return value == TradeSide.Buy;
        }

        protected override TradeSide TypedConvertBack(bool value, object parameter)
        {
            // The sell converter mirrors this one, so two toggles bound to one side property
            // always show opposite states.
            return value ? TradeSide.Buy : TradeSide.Sell;
        }
    }
}
