using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom
{
    /// <summary>
    /// The custom picker: the hue and saturation/brightness area, and up to five recently used colours that
    /// put the area on their colour when tapped.
    /// </summary>
    public sealed class CustomColorPickerViewModel
    {
        private readonly IReadOnlyList<IColorViewModel> _recent;

        public CustomColorPickerViewModel(Color color, IEnumerable<Color> recentColors)
        {
            ColorAreaViewModel = new ColorAreaViewModel(color);
            _recent = recentColors.Take(5).Select(recent => (IColorViewModel)new ColorViewModel(recent, picked => ColorAreaViewModel.SetColor(picked.Color))).ToList();
        }

        public ColorAreaViewModel ColorAreaViewModel { get; }

        public IColorViewModel ColorViewModel1 => Recent(0);

        public IColorViewModel ColorViewModel2 => Recent(1);

        public IColorViewModel ColorViewModel3 => Recent(2);

        public IColorViewModel ColorViewModel4 => Recent(3);

        public IColorViewModel ColorViewModel5 => Recent(4);

        private IColorViewModel Recent(int index) => index < _recent.Count ? _recent[index] : null;
    }
}
