/*
 * Builds the standard palette from fixed RGB values and marks every swatch that matches the
 * current colour. Each swatch reports a tap through onPicked. The swatches are then cut into five
 * rows of five for binding.
 */
using System;
using System.Linq;
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Standard
{
    /// <summary>
    /// The standard palette: five rows of five colours, the current colour marked; tapping one picks it.
    /// </summary>
    public sealed class StandardColorPickerViewModel
    {
        /// <summary>
        /// Twenty-five values in 0xRRGGBB form, in row order; the five rows need exactly this
        /// count.
        /// </summary>
        private static readonly int[] Palette =
        {
            0xFFFFFF, 0xC0C0C0, 0x808080, 0x404040, 0x000000,
            0xFF375F, 0xFF453A, 0xFF9F0A, 0xFFD60A, 0xBF5AF2,
            0x32D74B, 0x30D158, 0x66D4CF, 0x64D2FF, 0x0A84FF,
            0x5E5CE6, 0xAC8E68, 0x8E8E93, 0xFF6482, 0x00C7BE,
            0x1E5AA0, 0x7D2E2E, 0x2E7D32, 0xF5A623, 0x9B59B6
        };

        public StandardColorPickerViewModel(Color current, Action<Color> onPicked)
        {
            // Each value is split into bytes by shifting and masking, with alpha fixed at 255; a
            // tap passes that swatch's colour to onPicked.
            ColorViewModel[] colors = Palette
                .Select(rgb => new ColorViewModel(Color.FromArgb(255, (rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF), picked => onPicked(picked.Color)))
                .ToArray();
            // Alpha is ignored in the match, so a translucent current colour still marks its
            // swatch. Every equal entry is marked, so a repeated value would mark more than one
            // swatch.
            foreach (ColorViewModel color in colors.Where(color => color.Color.R == current.R && color.Color.G == current.G && color.Color.B == current.B))
            {
                color.IsSelected = true;
            }

            // Row n takes items 5n to 5n+4; for example, Row(2) covers indices 10 to 14.
            ColorRowViewModel Row(int row) => new ColorRowViewModel(colors.Skip(row * 5).Take(5).ToArray<IColorViewModel>());
            RowViewModel1 = Row(0);
            RowViewModel2 = Row(1);
            RowViewModel3 = Row(2);
            RowViewModel4 = Row(3);
            RowViewModel5 = Row(4);
        }

        public ColorRowViewModel RowViewModel1 { get; }

        public ColorRowViewModel RowViewModel2 { get; }

        public ColorRowViewModel RowViewModel3 { get; }

        public ColorRowViewModel RowViewModel4 { get; }

        public ColorRowViewModel RowViewModel5 { get; }
    }
}
