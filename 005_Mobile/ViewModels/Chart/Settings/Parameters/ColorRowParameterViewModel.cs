/*
 * Every colour change, whether from a swatch, the palette or code, goes through SetColor. SetColor
 * stores the colour, marks exactly the swatches equal to it and points SelectedColorViewModel at
 * the first of them.
 */
using System.Linq;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ColorPicker;
using Mobile.ViewModels.Dialogs.ColorPicker;
using Mobile.ViewModels.Instrumentation.Collections;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Chart.Settings.Parameters
{
    /// <summary>
    /// A drawing's colour as a row of swatches and a Custom button: a swatch picks its colour, Custom opens the
    /// colour palette. <see cref="SelectedColorViewModel"/> is null while the colour is none of the swatches.
    /// </summary>
    public sealed class ColorRowParameterViewModel : DrawingParameterViewModel, IColorOwner
    {
        private readonly IColorSelectionService _colorSelectionService;
        private readonly UIThreadCollection<IColorViewModel> _selectableColors;
        private Color _color;
        private IColorViewModel _selectedColorViewModel;

        public ColorRowParameterViewModel(string name, IChartColorsViewModel colors, Color color, Color[] swatches,
                                          IColorSelectionService colorSelectionService)
            : base(name, colors)
        {
            _colorSelectionService = colorSelectionService;
            // Each swatch's callback writes its own colour through the Color setter, so a tap
            // selects that swatch and deselects the rest.
            _selectableColors = new UIThreadCollection<IColorViewModel>(swatches.Select(swatch => new ColorViewModel(swatch, v => Color = v.Color)));
            // The palette opens with the current colour and this object as its IColorOwner.
            SelectCustomColorCommand = new MobileCommand(() => _colorSelectionService.ShowColorPalette(this, Color));
            // Runs once in the constructor so the starting colour's swatch is marked.
            SetColor(color);
        }

        public IUIThreadCollection<IColorViewModel> SelectableColors => _selectableColors;

        public IColorViewModel SelectedColorViewModel
        {
            get => _selectedColorViewModel;
            private set => SetProperty(ref _selectedColorViewModel, value);
        }

        public Color Color
        {
            get => _color;
            set => SetColor(value);
        }

        public IMobileCommand SelectCustomColorCommand { get; }

        /// <summary>
        /// Takes the same path as the Color setter.
        /// </summary>
        public void SetColorThreadSafe(Color color)
        {
            SetColor(color);
        }

        private void SetColor(Color color)
        {
            SetProperty(ref _color, color, nameof(Color));
            // The cast holds because every item was created as a ColorViewModel in the
            // constructor.
            foreach (ColorViewModel swatch in _selectableColors)
            {
                swatch.IsSelected = swatch.Color.Equals(color);
            }

            // If several swatches share the colour, the first marked one is taken.
            SelectedColorViewModel = _selectableColors.FirstOrDefault(swatch => swatch.IsSelected);
        }
    }
}
