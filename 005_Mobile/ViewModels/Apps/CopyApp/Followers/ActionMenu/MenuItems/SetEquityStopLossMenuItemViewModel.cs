/*
 * Action-menu entry with the localized equity stop loss label; it runs the command given to its
 * constructor unchanged.
 */
using Mobile.LocalizedStrings;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.ActionMenu.MenuItems
{
    public sealed class SetEquityStopLossMenuItemViewModel : ActionMenuItemViewModel, ISetEquityStopLossMenuItemViewModel
    {
        public SetEquityStopLossMenuItemViewModel(IMobileCommand command)
            : base(MobileStrings.EquityStopLoss, command)
        {
        }
    }
}
