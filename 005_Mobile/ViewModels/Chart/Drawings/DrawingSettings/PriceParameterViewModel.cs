using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    /// <summary>A drawing's anchor price, stepped by the symbol's tick size.</summary>
    public sealed class PriceParameterViewModel : DrawingParameterViewModel, IViewModelWithValidation
    {
        private decimal _value;

        public PriceParameterViewModel(string name, IChartColorsViewModel colors, decimal value, decimal stepSize, int maxDigitsAfterDot)
            : base(name, colors)
        {
            _value = value;
            StepSize = stepSize;
            MaxDigitsAfterDot = maxDigitsAfterDot;
        }

        public decimal StepSize { get; }

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public int MaxDigitsAfterDot { get; }

        public decimal Value
        {
            get => _value;
            set => SetProperty(ref _value, value);
        }
    }
}
