/*
 * Represents one selectable color in a picker. Its select command hands this item to the callback
 * given by the owner. IsSelected is set from outside and raises a change only when the value
 * differs.
 */
using System;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Controls.ColorPicker
{
    public sealed class ColorViewModel : ViewModelBase, IColorViewModel
    {
        private bool _isSelected;

        public ColorViewModel(Color color, Action<ColorViewModel> onSelect)
        {
            Color = color;
            SelectCommand = new MobileCommand(() => onSelect(this));
        }

        public Color Color { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public IMobileCommand SelectCommand { get; }
    }
}
