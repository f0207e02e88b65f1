using Common.Domain.Trading.Signals.Bbsp;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets.Neutral;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details.LongShort;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details.Neutral;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.ChartSheets
{
    /// <summary>
    /// A BBSP target in the chart's sheet: its head (which opens the target's details), the switch for all its levels, and
    /// its prices; the details of a long or short target add the estimated profit, its target's distance from the entry.
    /// </summary>
    public sealed class BbspTargetChartSheetContentViewModel : ViewModelBase, IBbspLongShortTargetChartSheetContentViewModel,
                                                               IBbspNeutralTargetChartSheetContentViewModel
    {
        public BbspTargetChartSheetContentViewModel(BbspTargetViewModel target, INavigationService navigationService)
        {
            BbspTarget domainTarget = target.Target;
            var prices = new BbspTargetPricesViewModel(domainTarget, target.Digits);
            var details = new BbspTargetCommonDetailsViewModel(domainTarget);
            bool isNeutral = domainTarget.Kind == BbspTargetKind.Neutral;
            string estimatedProfit = domainTarget.EntryPrice.HasValue && domainTarget.TargetPrice.HasValue
                ? $"{prices.TargetPrice} ({target.FormatPips(domainTarget.EntryPrice.Value, domainTarget.TargetPrice.Value)} pips)"
                : null;
            HeaderViewModel = new BbspTargetHeaderViewModel(domainTarget, isNeutral ? null : prices.TargetPrice, () => navigationService.Navigate(isNeutral
                ? (INavigatableViewModel)new BbspNeutralTargetDetailsScreenViewModel(HeaderViewModel, details, prices)
                : new BbspLongShortTargetDetailsScreenViewModel(HeaderViewModel, details, prices, new ChartValueViewModel<string>(estimatedProfit), TradeViewModel)));
            SettingsViewModel = target.Settings;
            PricesViewModel = prices;
        }

        public IBbspTargetHeaderViewModel HeaderViewModel { get; }

        public IBbspTargetSettingsViewModel SettingsViewModel { get; }

        public IBbspNeutralPricesViewModel PricesViewModel { get; }

        /// <summary>Trading from the target needs the trade view model of the quick trade, not made here yet.</summary>
        public ITargetTradeViewModel TradeViewModel => null;
    }
}
