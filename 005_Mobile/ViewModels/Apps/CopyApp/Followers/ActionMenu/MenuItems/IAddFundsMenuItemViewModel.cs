using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems
{
    /// <summary>
    /// Adds funds to a copying.
    /// </summary>
    public interface IAddFundsMenuItemViewModel : IActionMenuItemViewModel
    {

    }
}
