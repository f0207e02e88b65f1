using System.ComponentModel;
using Core.Framework.Extension.System;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Controls.ColorPicker
{
    /// <summary>
    /// A colour swatch that can be picked.
    /// </summary>
    public interface IColorViewModel : INotifyPropertyChanged
    {
        Color Color { get; }

        bool IsSelected { get; }

        IMobileCommand SelectCommand { get; }
    }
}
