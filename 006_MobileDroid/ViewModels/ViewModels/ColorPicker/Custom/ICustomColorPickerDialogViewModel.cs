/*
 * A dialog that returns a colour and exposes the custom picker it shows.
 */
using Core.Framework.Extension.System;
using Mobile.ViewModels.Controls.ColorPicker.Custom;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.Droid.ViewModels.ViewModels.ColorPicker.Custom
{
    public interface ICustomColorPickerDialogViewModel : IDialogViewModel<Color>
    {
        CustomColorPickerViewModel ColorPickerViewModel { get; }
    }
}
