/*
 * Action-menu entry labelled with the localized Start copying text; the command it runs comes from
 * its creator.
 */
using Mobile.LocalizedStrings;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems
{
    public sealed class StartCopyingMenuItemViewModel : ActionMenuItemViewModel, IStartCopyingMenuItemViewModel
    {
        public StartCopyingMenuItemViewModel(IMobileCommand command)
            : base(MobileStrings.StartCopying, command)
        {
        }
    }
}
