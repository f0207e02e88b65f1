using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.EconomicCalendar;
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.Apps.TradeApp.News.Details;
using Mobile.ViewModels.Apps.TradeApp.News.Timeline;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// The next economic event touching the symbol's currencies (or the last one when none is to
    /// come); the card hides when there are none.
    /// </summary>
    public sealed class SymbolOverviewNewsCardViewModel : ViewModelBase, ISymbolOverviewNewsCardViewModel
    {
        public SymbolOverviewNewsCardViewModel(
            IReadOnlyList<IEconomicEventInfo> events,
            Func<DateTime, DateTime> toUserTime,
            DateTime nowInUserZone,
            INavigationService navigationService)
        {
            NewsInfoViewModel[] items = events.Select(e => new NewsInfoViewModel(e, toUserTime(e.Time))).OrderBy(e => e.TimeInUserZone).ToArray();
            MainNewsInfoViewModel = items.FirstOrDefault(e => e.TimeInUserZone >= nowInUserZone) ?? items.LastOrDefault();
            MoreEventsCommand = new MobileCommand(() => navigationService.Navigate(new NewsTimelineViewModel(events, toUserTime, nowInUserZone, navigationService)));
            ShowDetailsCommand = new MobileCommand(
                () => navigationService.Navigate(new NewsDetailsViewModel(MainNewsInfoViewModel)),
                () => MainNewsInfoViewModel != null);
        }

        public bool IsVisible => MainNewsInfoViewModel != null;

        public INewsInfoViewModel MainNewsInfoViewModel { get; }

        public IMobileCommand MoreEventsCommand { get; }

        public IMobileCommand ShowDetailsCommand { get; }
    }
}
