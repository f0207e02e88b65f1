using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A return on investment given as a rate (0.1234), shown in percent ("+12.34%").
    /// </summary>
    public sealed class RoiValueInRateToFormattedStringConverter : ValueConverter<decimal?, string>
    {
        public static readonly RoiValueInRateToFormattedStringConverter Instance = new RoiValueInRateToFormattedStringConverter();

        protected override string TypedConvert(decimal? value, object parameter)
        {
            return RoiValueInPercentToFormattedStringConverter.Format(value * 100m);
        }
    }
}
