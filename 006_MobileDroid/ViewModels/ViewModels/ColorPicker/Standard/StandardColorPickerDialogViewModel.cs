/*
 * Palette dialog that returns a nullable colour. Picking a swatch finishes with success and that
 * colour, Custom finishes with success and null, and Cancel finishes with failure and null. There
 * is no positive button, because a pick ends the dialog by itself.
 */
using System;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ColorPicker.Standard;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.Droid.ViewModels.ViewModels.ColorPicker.Standard
{
    public sealed class StandardColorPickerDialogViewModel : IStandardColorPickerDialogViewModel, IDialogWithButtonsViewModel<Color?>, ITitleProvider
    {
        public StandardColorPickerDialogViewModel(Color current)
        {
            // The palette's callback finishes the dialog at the moment a colour is picked.
            ColorPickerViewModel = new StandardColorPickerViewModel(current, picked => DialogFinished?.Invoke(true, picked));
            // Success with null is how ColorSelectionService knows to open the custom picker.
            NeutralButtonViewModel = new DialogButtonViewModel("Custom", () => DialogFinished?.Invoke(true, null));
            NegativeButtonViewModel = new DialogButtonViewModel("Cancel", () => DialogFinished?.Invoke(false, null));
        }

        public event Action<bool, Color?> DialogFinished;

        public string Title => "Color";

        public StandardColorPickerViewModel ColorPickerViewModel { get; }

        public IDialogButtonViewModel PositiveButtonViewModel => null;

        public IDialogButtonViewModel NegativeButtonViewModel { get; }

        public IDialogButtonViewModel NeutralButtonViewModel { get; }
    }
}
