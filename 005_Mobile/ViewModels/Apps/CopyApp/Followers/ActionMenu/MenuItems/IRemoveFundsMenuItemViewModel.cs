using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems
{
    /// <summary>
    /// Removes funds from a copying.
    /// </summary>
    public interface IRemoveFundsMenuItemViewModel : IActionMenuItemViewModel
    {

    }
}
