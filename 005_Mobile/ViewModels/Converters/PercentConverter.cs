/*
 * Scales by 100 in both directions so an editor works in percent while the model keeps a fraction.
 */
using System;
using MvvmCross.Platform.Converters;

namespace Mobile.ViewModels.Converters
{
    /// <summary>
    /// A fraction as a percent number and back, e.g. 0.618 and 61.8.
    /// </summary>
    public sealed class PercentConverter : ValueConverter<double, decimal?>
    {
        public static readonly PercentConverter Instance = new PercentConverter();

        protected override decimal? TypedConvert(double value, object parameter)
        {
            // The double becomes decimal before scaling, so 0.618 times 100 gives 61.8; six places
            // keep fine fractions, and halves round to even.
            return Math.Round((decimal)value * 100m, 6);
        }

        protected override double TypedConvertBack(decimal? value, object parameter)
        {
            // An empty editor (null) converts back to 0; 61.8 gives 0.618.
            return (double)((value ?? 0m) / 100m);
        }
    }
}
