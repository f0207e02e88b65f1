/*
 * Contract for a strategy details page: tabs from ITabbedPageViewModel, plus the start-or-restart
 * copying button's title and command, an action menu and its visibility, and a gray background
 * flag the view can set.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details
{
    /// <summary>
    /// One strategy: its tabs, copy button and action menu.
    /// </summary>
    public interface IStrategyProviderDetailsTabbedViewModel : ITabbedPageViewModel
    {
        string StartOrRestartCopyingButtonTitle { get; }

        IMobileCommand StartOrRestartCopyingCommand { get; }

        IEnumerable<IViewModel> ActionMenuItems { get; }

        bool IsActionMenuVisible { get; }

        bool IsGrayedBackgroundVisible { get; set; }
    }
}
