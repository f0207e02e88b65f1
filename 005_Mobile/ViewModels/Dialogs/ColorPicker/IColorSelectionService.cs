using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Dialogs.ColorPicker
{
    public interface IColorSelectionService
    {
        /// <summary>
        /// Opens the palette on <paramref name="color"/>; the colour picked there (a standard one, or a custom one
        /// from the custom picker) is given to <paramref name="owner"/>.
        /// </summary>
        void ShowColorPalette(IColorOwner owner, Color color);
    }
}
