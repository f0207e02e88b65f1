using System.Collections.Generic;

namespace Mobile.ViewModels.Base.TabToolbarItems
{
    /// <summary>
    /// A toolbar button that opens a menu of further items.
    /// </summary>
    public interface IToolbarMenuViewModel : IToolbarItemViewModel
    {
        IReadOnlyList<IToolbarItemViewModel> MenuItems { get; }
    }
}
