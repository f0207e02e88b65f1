using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// A screen that stays over the others while it holds: back does not close it, and a screen shown meanwhile opens
    /// beneath it.
    /// </summary>
    public interface IHoldingScreenViewModel : INavigatableViewModel
    {
        bool IsHolding { get; }
    }
}
