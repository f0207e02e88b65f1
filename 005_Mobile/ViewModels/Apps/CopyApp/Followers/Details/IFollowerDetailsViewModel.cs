/*
 * Contract for a copying's detail page: the tabbed page plus a main action button, the action menu
 * and a grayed-background flag the page can set.
 */
using System.Collections.Generic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.Followers.Details
{
    /// <summary>
    /// One copying: its tabs, main action and action menu.
    /// </summary>
    public interface IFollowerDetailsViewModel : ITabbedPageViewModel
    {
        string DefaultActionButtonTitle { get; }

        bool DefaultActionButtonVisible { get; }

        IMobileCommand DefaultActionButtonCommand { get; }

        IEnumerable<IViewModel> ActionMenuItems { get; }

        bool IsGrayedBackgroundVisible { get; set; }
    }
}
