/*
 * An integer opacity setting whose setter keeps every assignment within 0 to MaxValue.
 */
using System;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    /// <summary>Opacity in percent set with a slider.</summary>
    public sealed class SliderOpacityDrawingParameterViewModel : DrawingParameterViewModel
    {
        private int _value;

        public SliderOpacityDrawingParameterViewModel(string name, IChartColorsViewModel colors, int value) : base(name, colors)
        {
            _value = value;
        }

        public int MaxValue => 100;

        public int Value
        {
            get => _value;
            // Clamping happens before SetProperty, so 130 is stored as 100 and -5 as 0; the
            // constructor does not clamp.
            set => SetProperty(ref _value, Math.Clamp(value, 0, MaxValue));
        }
    }
}
