/*
 * A decimal setting that carries optional bounds and a limit on digits after the dot. Unlike the
 * number parameter, the setter doesn't clamp, so 12.5 stays 12.5 even with a maximum of 10. The
 * bounds and the limit are only kept for readers of the row.
 */
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    public sealed class PipsParameterViewModel : DrawingParameterViewModel
    {
        private decimal _value;

        public PipsParameterViewModel(string name, IChartColorsViewModel colors, decimal value, decimal? minValue, decimal? maxValue, int maxDigitsAfterDot)
            : base(name, colors)
        {
            _value = value;
            MinValue = minValue;
            MaxValue = maxValue;
            MaxDigitsAfterDot = maxDigitsAfterDot;
        }

        public decimal? MinValue { get; }

        public decimal? MaxValue { get; }

        public int MaxDigitsAfterDot { get; }

        public decimal Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }
    }
}
