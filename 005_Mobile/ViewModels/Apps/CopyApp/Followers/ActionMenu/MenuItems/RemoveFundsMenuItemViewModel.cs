/*
 * Action-menu entry with the localized Remove funds label; the command it runs is supplied by
 * whoever builds it.
 */
using Mobile.LocalizedStrings;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems
{
    public sealed class RemoveFundsMenuItemViewModel : ActionMenuItemViewModel, IRemoveFundsMenuItemViewModel
    {
        public RemoveFundsMenuItemViewModel(IMobileCommand command)
            : base(MobileStrings.RemoveFunds, command)
        {
        }
    }
}
