/*
 * Keeps the custom picker's hue position and its saturation/brightness point, and turns them into
 * colours through HsvColor. The constructor builds the hue scale from six adjacent segments, then
 * SetColor splits the incoming colour into the two positions. Both setters clamp to 0..1 and
 * announce the colours derived from them, so a view bound to MainColor or CurrentColor refreshes
 * with no separate call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Chart;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom
{
    /// <summary>
    /// The custom picker's hue scale (position 0 to 1 from the top) and its saturation/brightness area
    /// (X is the saturation, Y runs from full brightness at the top to black at the bottom).
    /// </summary>
    public sealed class ColorAreaViewModel : ViewModelBase
    {
        /// <summary>
        /// Sector boundaries of the hue wheel in degrees; zipped with itself shifted by one, they
        /// give six ranges: 0–60, 60–120 and so on up to 300–360.
        /// </summary>
        private static readonly double[] RangeHues = { 0, 60, 120, 180, 240, 300, 360 };
        private double _colorScalePosition;
        private Point _colorAreaPosition;

        public ColorAreaViewModel(Color color)
        {
            // Each range runs between two colours at full saturation and value; for example, hue 0
            // to 60 goes from (255,0,0) to (255,255,0).
            ColorScale = RangeHues.Zip(RangeHues.Skip(1), (start, end) => new ColorRange(HsvColor.ToColor(start, 1, 1), HsvColor.ToColor(end, 1, 1))).ToList();
            // Goes through the property setters, so the starting positions are clamped like any
            // later input.
            SetColor(color);
        }

        public IReadOnlyList<ColorRange> ColorScale { get; }

        /// <summary>
        /// The pure hue at the scale position; for example, 0.5 gives hue 180 at full saturation
        /// and value.
        /// </summary>
        public Color MainColor => HsvColor.ToColor(_colorScalePosition * 360, 1, 1);

        /// <summary>
        /// Y is turned into value, so Y 0 is full brightness and Y 1 is black whatever X is.
        /// </summary>
        public Color CurrentColor => HsvColor.ToColor(_colorScalePosition * 360, _colorAreaPosition.X, 1 - _colorAreaPosition.Y);

        public double ColorScalePosition
        {
            get => _colorScalePosition;
            set
            {
                // The value is clamped before it is stored, so 1.3 is kept as 1.
                if (SetProperty(ref _colorScalePosition, Math.Clamp(value, 0, 1)))
                {
                    // Both derived colours use the hue, so both are announced.
                    RaisePropertyChanged(nameof(MainColor));
                    RaisePropertyChanged(nameof(CurrentColor));
                }
            }
        }

        public Point ColorAreaPosition
        {
            get => _colorAreaPosition;
            set
            {
                // Each axis is clamped on its own; for example, (1.2, -0.1) is stored as (1, 0).
                var clamped = new Point(Math.Clamp(value.X, 0, 1), Math.Clamp(value.Y, 0, 1));
                if (SetProperty(ref _colorAreaPosition, clamped))
                {
                    // MainColor ignores the area point, so only CurrentColor is announced.
                    RaisePropertyChanged(nameof(CurrentColor));
                }
            }
        }

        public void SetColor(Color color)
        {
            (double hue, double saturation, double value) = HsvColor.FromColor(color);
            // FromColor returns a hue below 360, so the position stays below 1; grey gives hue 0
            // and lands at the top.
            ColorScalePosition = hue / 360;
            // Value is flipped back into Y, so black lands on the bottom edge.
            ColorAreaPosition = new Point(saturation, 1 - value);
        }
    }
}
