/*
 * Loads the economic events for the symbol's base and quote assets once, in the background,
 * starting from the constructor. When the load completes, it picks one event to feature and raises
 * notifications, so the card appears and its details command is enabled. Until then the card is
 * hidden and the event list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.EconomicCalendar;
using Common.Domain.Symbols;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.Apps.TradeApp.News.Details;
using Mobile.ViewModels.Apps.TradeApp.News.Timeline;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// The next economic event touching the symbol's currencies (or the last one when none is to
    /// come); the card hides while there are none.
    /// </summary>
    public sealed class SymbolOverviewNewsCardViewModel : ViewModelBase, ISymbolOverviewNewsCardViewModel
    {
        private readonly SymbolOverviewServices _services;
        private readonly MobileCommand _showDetailsCommand;
        /// <summary>
        /// The list starts empty, so the more events command opens an empty timeline if it is
        /// tapped before the load finishes.
        /// </summary>
        private IReadOnlyList<IEconomicEventInfo> _events = Array.Empty<IEconomicEventInfo>();
        private INewsInfoViewModel _mainNewsInfoViewModel;

        public SymbolOverviewNewsCardViewModel(ISymbol symbol, SymbolOverviewServices services)
        {
            _services = services;
            MoreEventsCommand = new MobileCommand(() => services.NavigationService.Navigate(() => new NewsTimelineViewModel(
                _events, services.ToUserTime, services.ToUserTime(DateTime.UtcNow), services.NavigationService, services.AffectedSymbolsService)));
            _showDetailsCommand = new MobileCommand(
                () => services.NavigationService.Navigate(() => new NewsDetailsViewModel(MainNewsInfoViewModel, services.AffectedSymbolsService)),
                () => MainNewsInfoViewModel != null);
            _ = LoadAsync(symbol);
        }

        public bool IsVisible => MainNewsInfoViewModel != null;

        public INewsInfoViewModel MainNewsInfoViewModel => _mainNewsInfoViewModel;

        public IMobileCommand MoreEventsCommand { get; }

        public IMobileCommand ShowDetailsCommand => _showDetailsCommand;

        private async Task LoadAsync(ISymbol symbol)
        {
            // A missing asset puts a null name into the array rather than being left out.
            _events = await _services.EconomicCalendarRepository.GetEventsAsync(
                new[] { symbol.BaseAsset?.Name, symbol.QuoteAsset?.Name }, PublicCancellationToken.None);
            DateTime nowInUserZone = _services.ToUserTime(DateTime.UtcNow);
            NewsInfoViewModel[] items = _events.Select(e => new NewsInfoViewModel(e, _services.ToUserTime(e.Time))).ToArray();
            // Features the first event, in the order returned, that is at or after the current
            // user time, and otherwise the last event. With events at 09:00, 12:00 and 15:00 and
            // the time now 13:00, it picks 15:00. At 16:00 none qualifies, so 15:00 is chosen as
            // the last. With no events the value stays null.
            _mainNewsInfoViewModel = items.FirstOrDefault(e => e.TimeInUserZone >= nowInUserZone) ?? items.LastOrDefault();
            RaisePropertyChanged(nameof(MainNewsInfoViewModel));
            RaisePropertyChanged(nameof(IsVisible));
            _showDetailsCommand.RaiseCanExecuteChanged();
        }
    }
}
