/*
 * Exposes the target's levels view model through MainThreadTradingCentralViewModel.
 */
namespace Mobile.ViewModels.Chart.Targets.TradingCentral
{
    public interface ITradingCentralTargetViewModel
    {
        ITradingCentralTargetLevelsViewModel MainThreadTradingCentralViewModel { get; }
    }
}
