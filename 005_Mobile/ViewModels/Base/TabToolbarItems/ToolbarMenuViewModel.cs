using System.Collections.Generic;
using System.Linq;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Base.TabToolbarItems
{
    /// <summary>
    /// A toolbar button that opens a menu of further items; shown while one of them is. It runs no command of
    /// its own, its items do.
    /// </summary>
    public sealed class ToolbarMenuViewModel : ViewModelBase, IToolbarMenuViewModel
    {
        public ToolbarMenuViewModel(string title, TabToolbarItemKind kind, IReadOnlyList<IToolbarItemViewModel> menuItems)
        {
            Title = title;
            Kind = kind;
            MenuItems = menuItems;
        }

        public string Title { get; }

        public TabToolbarItemKind Kind { get; }

        public bool IsVisible => MenuItems.Any(item => item.IsVisible);

        public IMobileCommand Command => null;

        public IReadOnlyList<IToolbarItemViewModel> MenuItems { get; }
    }
}
