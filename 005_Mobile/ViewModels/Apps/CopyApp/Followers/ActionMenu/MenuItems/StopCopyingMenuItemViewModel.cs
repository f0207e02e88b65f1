/*
 * Action-menu entry using the short localized Stop label; it runs the command its creator passes
 * to the constructor.
 */
using Mobile.LocalizedStrings;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems
{
    public sealed class StopCopyingMenuItemViewModel : ActionMenuItemViewModel, IStopCopyingMenuItemViewModel
    {
        public StopCopyingMenuItemViewModel(IMobileCommand command)
            : base(MobileStrings.Stop, command)
        {
        }
    }
}
