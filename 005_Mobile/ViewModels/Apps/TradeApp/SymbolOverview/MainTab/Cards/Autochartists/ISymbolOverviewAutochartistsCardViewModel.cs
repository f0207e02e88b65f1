/*
 * The bindable face of the pattern card: visibility, the time frame buttons, the shown pattern
 * with its trade, the loading state of its picture, the position text, and the commands to step
 * back, step forward and open details.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists
{
    public interface ISymbolOverviewAutochartistsCardViewModel : INotifyPropertyChanged
    {
        bool IsVisible { get; }

        IReadOnlyList<IAutochartistTimeFrameViewModel> TimeFrames { get; }

        IAutochartistViewModel AutochartistViewModel { get; }

        IAutochartistViewModel LastFullyLoadedAutochartistViewModel { get; }

        bool IsLoadingAutochartistImage { get; }

        string SelectedAutochartistAndCountString { get; }

        IBlotterTradeViewModel TradeViewModel { get; }

        IMobileCommand PreviousAutochartistCommand { get; }

        IMobileCommand NextAutochartistCommand { get; }

        IMobileCommand ShowDetailsCommand { get; }
    }
}
