using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems
{
    /// <summary>
    /// Restarts a stopped copying.
    /// </summary>
    public interface IRestartCopyingMenuItemViewModel : IActionMenuItemViewModel
    {

    }
}
