/*
 * Action-menu entry labelled Restart copying in the user's language; it runs the command handed to
 * its constructor.
 */
using Mobile.LocalizedStrings;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems
{
    public sealed class RestartCopyingMenuItemViewModel : ActionMenuItemViewModel, IRestartCopyingMenuItemViewModel
    {
        public RestartCopyingMenuItemViewModel(IMobileCommand command)
            : base(MobileStrings.RestartCopying, command)
        {
        }
    }
}
