/*
 * Exposes one row of five swatches as five separate properties, so a view can bind each cell by
 * name.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Controls.ColorPicker.Standard
{
    /// <summary>One row of five swatches of the standard palette.</summary>
    public sealed class ColorRowViewModel
    {
        /// <summary>
        /// Must hold at least five items; the getters index it directly, and reading a missing one
        /// throws.
        /// </summary>
        private readonly IReadOnlyList<IColorViewModel> _colors;

        public ColorRowViewModel(IReadOnlyList<IColorViewModel> colors)
        {
            _colors = colors;
        }

        public IColorViewModel ColorViewModel1 => _colors[0];

        public IColorViewModel ColorViewModel2 => _colors[1];

        public IColorViewModel ColorViewModel3 => _colors[2];

        public IColorViewModel ColorViewModel4 => _colors[3];

        public IColorViewModel ColorViewModel5 => _colors[4];
    }
}
