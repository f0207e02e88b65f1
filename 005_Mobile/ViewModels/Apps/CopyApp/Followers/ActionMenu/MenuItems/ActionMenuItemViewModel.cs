using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ActionMenu;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems
{
    /// <summary>
    /// An entry of a copying's action menu; the copying shows or hides it as its state changes.
    /// </summary>
    public abstract class ActionMenuItemViewModel : ViewModelBase, IActionMenuItemViewModel
    {
        private bool _isVisible = true;

        protected ActionMenuItemViewModel(string caption, IMobileCommand command)
        {
            Caption = caption;
            Command = command;
        }

        public string Caption { get; }

        public string Subtitle => null;

        public bool IsVisible
        {
            get => _isVisible;
            set => SetProperty(ref _isVisible, value);
        }

        public IMobileCommand Command { get; }
    }
}
