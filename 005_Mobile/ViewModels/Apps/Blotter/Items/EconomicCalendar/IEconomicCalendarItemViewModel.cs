/*
 * Contract for an economic calendar row: a news info view model, the currency and country code,
 * and commands for the affected symbols and the details.
 */
using Mobile.ViewModels.Apps.Blotter.Items;
using Mobile.ViewModels.Apps.TradeApp.News;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.EconomicCalendar
{
    /// <summary>
    /// An event of the economic calendar.
    /// </summary>
    public interface IEconomicCalendarItemViewModel : IBlotterItemViewModel
    {
        INewsInfoViewModel NewsInfoViewModel { get; }

        string Currency { get; }

        string CountryCode { get; }

        IMobileCommand ShowAffectedSymbolsCommand { get; }

        IMobileCommand ShowDetailsCommand { get; }
    }
}
