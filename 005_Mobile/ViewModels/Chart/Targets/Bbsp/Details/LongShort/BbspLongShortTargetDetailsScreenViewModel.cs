/*
 * Gathers the parts of the long/short BBSP details screen into one navigatable view model. It
 * holds the header, common details, prices, estimated-profit and trade view models it is handed,
 * and adds only a fixed analytics screen id. It creates and disposes none of these parts, so their
 * lifetimes and any state they share stay with the caller.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Targets.Bbsp;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details;
using Mobile.ViewModels.Chart.Targets.Common.Trade;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Details.LongShort
{
    /// <summary>
    /// The full story of a long or short BBSP target: its header, description, price levels, the estimated
    /// profit at its target, with a trade panel to act on it.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(BbspLongShortTargetDetailsScreenViewModel))]
    public sealed class BbspLongShortTargetDetailsScreenViewModel : ViewModelBase, IBbspLongShortTargetDetailsScreenViewModel
    {
        /// <summary>
        /// Arguments are stored as given with no null checks, so a null part reaches the bindings
        /// as null.
        /// </summary>
        public BbspLongShortTargetDetailsScreenViewModel(IBbspTargetHeaderViewModel headerViewModel,
                                                         IBbspTargetCommonDetailsViewModel commonDetailsViewModel,
                                                         IBbspLongShortPricesViewModel pricesViewModel,
                                                         IValueViewModel<string> estimatedProfitViewModel,
                                                         ITargetTradeViewModel tradeViewModel)
        {
            HeaderViewModel = headerViewModel;
            CommonDetailsViewModel = commonDetailsViewModel;
            PricesViewModel = pricesViewModel;
            EstimatedProfitViewModel = estimatedProfitViewModel;
            TradeViewModel = tradeViewModel;
        }

        /// <summary>
        /// A constant id, distinct from the neutral screen's "BbspNeutralTargetDetails".
        /// </summary>
        public string AnalyticScreenId => "BbspLongShortTargetDetails";

        public IBbspTargetHeaderViewModel HeaderViewModel { get; }

        public IBbspTargetCommonDetailsViewModel CommonDetailsViewModel { get; }

        public IBbspLongShortPricesViewModel PricesViewModel { get; }

        public IValueViewModel<string> EstimatedProfitViewModel { get; }

        public ITargetTradeViewModel TradeViewModel { get; }
    }
}
