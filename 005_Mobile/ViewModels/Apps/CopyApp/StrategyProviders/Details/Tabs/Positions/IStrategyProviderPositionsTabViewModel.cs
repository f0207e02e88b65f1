using System.Collections.Generic;
using Mobile.ViewModels.Base.Tabs;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions
{
    /// <summary>
    /// The strategy's open positions, loaded page by page.
    /// </summary>
    public interface IStrategyProviderPositionsTabViewModel : ITabViewModel
    {
        IReadOnlyList<ICIdPositionViewModel> Positions { get; }

        bool IsReady { get; }

        IMobileCommand LoadMoreCommand { get; }
    }
}
