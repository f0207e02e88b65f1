using Mobile.ViewModels.Controls.ActionMenu;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems
{
    /// <summary>
    /// Sets the equity stop loss of a copying.
    /// </summary>
    public interface ISetEquityStopLossMenuItemViewModel : IActionMenuItemViewModel
    {

    }
}
