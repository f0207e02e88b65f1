/*
 * A named row holding one level's ratio and its shown flag. Both setters raise change
 * notifications. The ratio is not clamped, so any double is kept. The constructor assigns the
 * fields directly and raises nothing.
 */
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    /// <summary>One level of a Fibonacci retracement: its ratio (0.618 shows as 61.8 %) and whether it is drawn.</summary>
    public sealed class FibonacciLevelDrawingParameterViewModel : DrawingParameterViewModel
    {
        private bool _isDisplayed;
        private double _percentage;

        public FibonacciLevelDrawingParameterViewModel(string name, IChartColorsViewModel colors, double percentage, bool isDisplayed)
            : base(name, colors)
        {
            _percentage = percentage;
            _isDisplayed = isDisplayed;
        }

        public bool IsDisplayed
        {
            get => _isDisplayed;
            set => SetProperty(ref _isDisplayed, value);
        }

        public double Percentage
        {
            get => _percentage;
            set => SetProperty(ref _percentage, value);
        }
    }
}
