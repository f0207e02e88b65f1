using System.Collections.Generic;
using Mobile.ViewModels.Controls.BalanceLine;

namespace Mobile.ViewModels.Apps.Menu
{
    /// <summary>
    /// The side menu: header, balance line and entries.
    /// </summary>
    public interface IMenuViewModel
    {
        /// <summary>The entries in order: <see cref="IMenuItemViewModelBase"/>s and the settings entry.</summary>
        IReadOnlyList<object> MenuItems { get; }

        INavigationHeaderViewModel NavigationHeaderViewModel { get; }

        IBalanceLineViewModel BalanceLineViewModel { get; }
    }
}
