/*
 * Offers colours in two steps. It shows the standard palette dialog, and a colour picked there
 * goes straight to the owner. The Custom choice, a success with no colour, opens the custom dialog
 * with the current colour and the recent colours. A custom pick moves to the front of the recent
 * list, which is trimmed to five. Cancelling either dialog leaves the owner unchanged.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.System;
using Mobile.Droid.ViewModels.ViewModels.ColorPicker.Custom;
using Mobile.Droid.ViewModels.ViewModels.ColorPicker.Standard;
using Mobile.ViewModels.Dialogs.ColorPicker;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.Droid.ViewModels.ViewModels.ColorPicker
{
    /// <summary>
    /// Shows the standard palette, and the custom picker when asked for there; the picked colour goes to the
    /// owner, and custom colours join the five recent ones the custom picker offers.
    /// </summary>
    public sealed class ColorSelectionService : IColorSelectionService
    {
        private readonly ICustomDialogService _dialogService;
        /// <summary>
        /// Newest first, at most five entries, no duplicates, kept for the lifetime of this
        /// service.
        /// </summary>
        private readonly List<Color> _recentColors = new List<Color>();

        public ColorSelectionService(ICustomDialogService dialogService)
        {
            _dialogService = dialogService;
        }

        public void ShowColorPalette(IColorOwner owner, Color color)
        {
            // The task is discarded, so the caller neither waits for the dialogs nor observes
            // their exceptions.
            _ = ShowAsync(owner, color);
        }

        private async Task ShowAsync(IColorOwner owner, Color color)
        {
            DialogResult<Color?> standard = await _dialogService.ShowDialogAsync(new StandardColorPickerDialogViewModel(color))
                .GetDialogResultAsync(PublicCancellationToken.None);
            if (!standard.IsSuccess)
            {
                return;
            }

            // A successful result without a value is the standard dialog's Custom button.
            if (standard.Value.HasValue)
            {
                owner.SetColorThreadSafe(standard.Value.Value);
                return;
            }

            DialogResult<Color> custom = await _dialogService.ShowDialogAsync(new CustomColorPickerDialogViewModel(color, _recentColors))
                .GetDialogResultAsync(PublicCancellationToken.None);
            if (!custom.IsSuccess)
            {
                return;
            }

            // Remove then Insert moves a colour already in the list to the front instead of adding
            // it twice: [A,B,C] with B gives [B,A,C]. A sixth distinct colour pushes the oldest
            // out at index 5.
            _recentColors.Remove(custom.Value);
            _recentColors.Insert(0, custom.Value);
            if (_recentColors.Count > 5)
            {
                _recentColors.RemoveAt(5);
            }

            owner.SetColorThreadSafe(custom.Value);
        }
    }
}
