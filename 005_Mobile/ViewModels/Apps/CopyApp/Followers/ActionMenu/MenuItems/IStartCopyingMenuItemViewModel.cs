using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems
{
    /// <summary>
    /// Starts copying a strategy.
    /// </summary>
    public interface IStartCopyingMenuItemViewModel : IActionMenuItemViewModel
    {

    }
}
