/*
 * Wraps a custom colour picker seeded with the starting colour and the recent colours. OK finishes
 * with success and the colour area's current colour, Cancel with failure and a default colour, and
 * no neutral button is provided.
 */
using System;
using System.Collections.Generic;
using Core.Framework.Extension.System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ColorPicker.Custom;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.Droid.ViewModels.ViewModels.ColorPicker.Custom
{
    /// <summary>
    /// The custom colour dialog: OK gives the colour set on the area, Cancel gives none.
    /// </summary>
    public sealed class CustomColorPickerDialogViewModel : ICustomColorPickerDialogViewModel, IDialogWithButtonsViewModel<Color>, ITitleProvider
    {
        public CustomColorPickerDialogViewModel(Color color, IEnumerable<Color> recentColors)
        {
            ColorPickerViewModel = new CustomColorPickerViewModel(color, recentColors);
            // The colour is read when OK is pressed, not at construction, so the user's edits in
            // the area count.
            PositiveButtonViewModel = new DialogButtonViewModel("OK", () => DialogFinished?.Invoke(true, ColorPickerViewModel.ColorAreaViewModel.CurrentColor));
            // The default colour only fills the slot, and callers go by the false flag.
            NegativeButtonViewModel = new DialogButtonViewModel("Cancel", () => DialogFinished?.Invoke(false, default));
        }

        public event Action<bool, Color> DialogFinished;

        public string Title => "Custom color";

        public CustomColorPickerViewModel ColorPickerViewModel { get; }

        public IDialogButtonViewModel PositiveButtonViewModel { get; }

        public IDialogButtonViewModel NegativeButtonViewModel { get; }

        public IDialogButtonViewModel NeutralButtonViewModel => null;
    }
}
