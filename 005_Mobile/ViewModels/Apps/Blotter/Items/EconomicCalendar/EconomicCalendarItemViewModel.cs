using Common.Domain.Blotter.Events;
using Mobile.ViewModels.Apps.TradeApp.News;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;
using Mobile.ViewModels.Services.Time;

namespace Mobile.ViewModels.Apps.Blotter.Items.EconomicCalendar
{
    /// <summary>
    /// An event of the economic calendar with its country and currency.
    /// </summary>
    public sealed class EconomicCalendarItemViewModel : BlotterItemViewModelBase, IEconomicCalendarItemViewModel
    {
        public EconomicCalendarItemViewModel(IEconomicCalendarBlotterItem item, IMobileCommand showAffectedSymbolsCommand)
            : base(item, item.EventInfo.Title)
        {
            ShowAffectedSymbolsCommand = showAffectedSymbolsCommand;
            NewsInfoViewModel = new NewsInfoViewModel(item.EventInfo, item.EventInfo.Time.ToUserTime());
            Currency = item.EventInfo.Currency;
            CountryCode = item.EventInfo.Country;
        }

        public INewsInfoViewModel NewsInfoViewModel { get; }

        public string Currency { get; }

        public string CountryCode { get; }

        /// <summary>Lists the symbols of the event's currency.</summary>
        public IMobileCommand ShowAffectedSymbolsCommand { get; }

        /// <summary>The card shows the whole event already.</summary>
        public IMobileCommand ShowDetailsCommand { get; } = new MobileCommand(null);
    }
}
