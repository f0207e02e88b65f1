using Mobile.ViewModels.Base;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Controls.ActionMenu
{
    /// <summary>
    /// An entry of an action menu; hidden entries are left out of the menu.
    /// </summary>
    public interface IActionMenuItemViewModel : IViewModel
    {
        string Caption { get; }

        string Subtitle { get; }

        bool IsVisible { get; }

        IMobileCommand Command { get; }
    }
}
