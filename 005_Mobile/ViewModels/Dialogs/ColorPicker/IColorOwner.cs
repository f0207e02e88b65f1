using Core.Framework.Extension.System;

namespace Mobile.ViewModels.Dialogs.ColorPicker
{
    /// <summary>
    /// Something whose colour the colour palette sets.
    /// </summary>
    public interface IColorOwner
    {
        Color Color { get; }

        void SetColorThreadSafe(Color color);
    }
}
