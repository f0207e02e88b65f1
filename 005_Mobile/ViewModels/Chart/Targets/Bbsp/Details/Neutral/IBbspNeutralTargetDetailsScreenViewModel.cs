/*
 * Contract of the neutral BBSP details screen: a navigatable page with the header, the common
 * details and the resist and support prices only.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Targets.Bbsp;
using Mobile.ViewModels.Chart.Targets.Bbsp.Details;

namespace Mobile.ViewModels.Chart.Targets.Bbsp.Details.Neutral
{
    public interface IBbspNeutralTargetDetailsScreenViewModel : INavigatableViewModel
    {
        IBbspTargetHeaderViewModel HeaderViewModel { get; }

        IBbspTargetCommonDetailsViewModel CommonDetailsViewModel { get; }

        IBbspNeutralPricesViewModel PricesViewModel { get; }
    }
}
