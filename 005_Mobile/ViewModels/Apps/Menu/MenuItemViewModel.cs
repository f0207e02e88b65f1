/*
 * A plain menu entry. The title, icon, danger flag and command are fixed at construction. The
 * additional icon and the accent flag can change later and notify the view through SetProperty.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Menu
{
    /// <summary>
    /// A side menu entry that runs an action when tapped.
    /// </summary>
    public class MenuItemViewModel : ViewModelBase, IMenuItemViewModelBase
    {
        private MenuAdditionalIconType? _menuAdditionalIconType;
        private bool _hasAccent;

        public MenuItemViewModel(string title, MenuIconType? menuIconType, Action execute, bool isDangerousAction = false)
        {
            Title = title;
            MenuIconType = menuIconType;
            // False by default; the menu sets it only for the sign-out entry.
            IsDangerousAction = isDangerousAction;
            Command = new MobileCommand(execute);
        }

        public string Title { get; }

        public IMobileCommand Command { get; }

        public MenuIconType? MenuIconType { get; }

        public bool IsDangerousAction { get; }

        public MenuAdditionalIconType? MenuAdditionalIconType
        {
            get => _menuAdditionalIconType;
            set => SetProperty(ref _menuAdditionalIconType, value);
        }

        /// <summary>
        /// The menu sets this on the problem report entry while the network state is Disconnected.
        /// </summary>
        public bool HasAccent
        {
            get => _hasAccent;
            set => SetProperty(ref _hasAccent, value);
        }
    }
}
