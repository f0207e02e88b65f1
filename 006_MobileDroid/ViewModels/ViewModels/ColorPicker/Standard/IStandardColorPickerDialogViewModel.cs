using Core.Framework.Extension.System;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.Droid.ViewModels.ViewModels.ColorPicker.Standard
{
    /// <summary>
    /// The palette dialog; a successful result without a colour asks for the custom picker.
    /// </summary>
    public interface IStandardColorPickerDialogViewModel : IDialogViewModel<Color?>
    {
    }
}
