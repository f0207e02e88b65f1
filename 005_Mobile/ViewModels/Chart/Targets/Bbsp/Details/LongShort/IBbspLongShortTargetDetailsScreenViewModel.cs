/*
 * Contract of the long/short BBSP details screen. Beyond what the neutral one has, it adds the
 * long/short prices, an estimated profit as a string value view model, and a trade panel. Being
 * navigatable, it can be opened as its own screen.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Targets.Bbsp;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details;
using Mobile.ViewModels.Chart.Targets.Common.Trade;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Details.LongShort
{
    public interface IBbspLongShortTargetDetailsScreenViewModel : INavigatableViewModel
    {
        IBbspTargetHeaderViewModel HeaderViewModel { get; }

        IBbspTargetCommonDetailsViewModel CommonDetailsViewModel { get; }

        IBbspLongShortPricesViewModel PricesViewModel { get; }

        IValueViewModel<string> EstimatedProfitViewModel { get; }

        ITargetTradeViewModel TradeViewModel { get; }
    }
}
