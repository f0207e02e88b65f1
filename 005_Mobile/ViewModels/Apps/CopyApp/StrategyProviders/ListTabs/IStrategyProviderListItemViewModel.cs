/*
 * Contract for one row of a strategy list: main figures, an ROI chart, the favourite flag with its
 * toggle, and share and details commands. Property change notification lets the favourite mark
 * update in place.
 */
using System.ComponentModel;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.ListTabs
{
    /// <summary>
    /// A strategy in a list of strategies.
    /// </summary>
    public interface IStrategyProviderListItemViewModel : INotifyPropertyChanged
    {
        IStrategyProviderMainDetailsViewModel MainDetailsViewModel { get; }

        IRoiChartViewModel RoiChartViewModel { get; }

        bool IsFavorite { get; }

        IMobileCommand ToggleIsFavoriteStatusCommand { get; }

        IMobileCommand ShareCommand { get; }

        IMobileCommand ShowDetailsCommand { get; }
    }
}
