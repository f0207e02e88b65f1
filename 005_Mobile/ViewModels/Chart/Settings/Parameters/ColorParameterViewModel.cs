/*
 * Holds an indicator line's name and colour; the name is fixed, and a new colour is set through
 * SetProperty.
 */
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Chart.Settings.Parameters
{
    /// <summary>The colour of an indicator line.</summary>
    public sealed class ColorParameterViewModel : ViewModelBase
    {
        private Color _color;

        public ColorParameterViewModel(string name, Color color)
        {
            Name = name;
            // Set through the field, so construction raises no change.
            _color = color;
        }

        public string Name { get; }

        public Color Color
        {
            get => _color;
            set => SetProperty(ref _color, value);
        }
    }
}
