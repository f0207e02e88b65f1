using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems
{
    /// <summary>
    /// Stops a copying.
    /// </summary>
    public interface IStopCopyingMenuItemViewModel : IActionMenuItemViewModel
    {

    }
}
