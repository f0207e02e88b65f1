/*
 * Exposes a BBSP target's levels view model through MainThreadTradingCentralViewModel.
 */
namespace Mobile.ViewModels.Chart.Targets.Bbsp
{
    public interface IBbspTargetViewModel
    {
        IBbspTargetLevelsViewModel MainThreadTradingCentralViewModel { get; }
    }
}
