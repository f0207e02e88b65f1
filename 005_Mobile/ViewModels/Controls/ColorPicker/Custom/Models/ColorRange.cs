using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models
{
    /// <summary>
    /// One stretch of the hue scale, drawn as a gradient from <see cref="StartColor"/> to <see cref="EndColor"/>.
    /// </summary>
    public sealed class ColorRange
    {
        public ColorRange(Color startColor, Color endColor)
        {
            StartColor = startColor;
            EndColor = endColor;
        }

        public Color StartColor { get; }

        public Color EndColor { get; }
    }
}
