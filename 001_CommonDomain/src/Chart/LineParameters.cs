using Core.Framework.Extension.System;

namespace Common.Domain.Chart
{
    /// <summary>
    /// How a chart line is drawn: colour, width in device-independent units, and dash length
    /// (0 for a solid line).
    /// </summary>
    public readonly struct LineParameters
    {
        public LineParameters(Color color, double widthInDiu, float dash = 0)
        {
            Color = color;
            WidthInDiu = widthInDiu;
            Dash = dash;
        }

        public Color Color { get; }

        public double WidthInDiu { get; }

        public float Dash { get; }
    }
}
