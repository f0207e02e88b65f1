/*
 * A named colour setting row. Setting Color only raises a change notification; any write to a
 * drawing is left to whoever subscribes.
 */
using Core.Framework.Extension.System;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    public sealed class DrawingColorParameterViewModel : DrawingParameterViewModel
    {
        private Color _color;

        public DrawingColorParameterViewModel(string name, IChartColorsViewModel colors, Color color) : base(name, colors)
        {
            _color = color;
        }

        public Color Color
        {
            get => _color;
            set => SetProperty(ref _color, value);
        }
    }
}
