/*
 * Contract for the news card: a visibility flag, the one event it features, and commands that list
 * more events or open the featured one's details.
 */
using System.ComponentModel;
using Mobile.ViewModels.Apps.TradeApp.News;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    public interface ISymbolOverviewNewsCardViewModel : INotifyPropertyChanged
    {
        bool IsVisible { get; }

        INewsInfoViewModel MainNewsInfoViewModel { get; }

        IMobileCommand MoreEventsCommand { get; }

        IMobileCommand ShowDetailsCommand { get; }
    }
}
