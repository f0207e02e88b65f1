using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Info;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A filled (or partly filled) deal takes the positive colour, any other the negative one.
    /// </summary>
    public abstract class DealStatusToColorConverterBase<TColor> : ValueConverter<DealStatus, TColor>
    {
        private readonly TColor _positiveColor;
        private readonly TColor _negativeColor;

        protected DealStatusToColorConverterBase(TColor positiveColor, TColor negativeColor)
        {
            _positiveColor = positiveColor;
            _negativeColor = negativeColor;
        }

        protected override TColor TypedConvert(DealStatus value, object parameter)
        {
            return value == DealStatus.Filled || value == DealStatus.PartiallyFilled ? _positiveColor : _negativeColor;
        }
    }
}
