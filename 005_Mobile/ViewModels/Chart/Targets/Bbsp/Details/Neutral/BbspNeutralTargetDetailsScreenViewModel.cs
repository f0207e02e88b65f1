/*
 * Gathers the neutral BBSP details screen from three parts handed to it: header, common details,
 * and the resist and support prices. It stores them as given, creates and disposes none of them,
 * and adds only a fixed analytics screen id. Unlike the long/short screen, it has no profit
 * estimate and no trade panel.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Bbsp;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Details.Neutral
{
    /// <summary>
    /// The full story of a neutral BBSP target: its header, description and the resist and support levels.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(BbspNeutralTargetDetailsScreenViewModel))]
    public sealed class BbspNeutralTargetDetailsScreenViewModel : ViewModelBase, IBbspNeutralTargetDetailsScreenViewModel
    {
        public BbspNeutralTargetDetailsScreenViewModel(IBbspTargetHeaderViewModel headerViewModel,
                                                       IBbspTargetCommonDetailsViewModel commonDetailsViewModel,
                                                       IBbspNeutralPricesViewModel pricesViewModel)
        {
            HeaderViewModel = headerViewModel;
            CommonDetailsViewModel = commonDetailsViewModel;
            PricesViewModel = pricesViewModel;
        }

        /// <summary>
        /// A fixed id, distinct from the long/short screen's.
        /// </summary>
        public string AnalyticScreenId => "BbspNeutralTargetDetails";

        public IBbspTargetHeaderViewModel HeaderViewModel { get; }

        public IBbspTargetCommonDetailsViewModel CommonDetailsViewModel { get; }

        public IBbspNeutralPricesViewModel PricesViewModel { get; }
    }
}
