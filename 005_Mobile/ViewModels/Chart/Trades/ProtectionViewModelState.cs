/*
 * The states a protection line can be in; ProtectionLineViewModel yields only HasValue and NotSet.
 */
namespace Mobile.ViewModels.Chart.Trades
{
    public enum ProtectionViewModelState
    {
        BeingCanceled,
        BeingUpdated,
        DefaultText,
        HasValue,
        InvalidState,
        NotSet,
        RealPosition,
        SenseError,
        SetProtection
    }
}
