/*
 * Action-menu entry labelled with the localized Add funds string; it runs whatever command its
 * creator passes in.
 */
using Mobile.LocalizedStrings;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems
{
    public sealed class AddFundsMenuItemViewModel : ActionMenuItemViewModel, IAddFundsMenuItemViewModel
    {
        public AddFundsMenuItemViewModel(IMobileCommand command)
            : base(MobileStrings.AddFunds, command)
        {
        }
    }
}
