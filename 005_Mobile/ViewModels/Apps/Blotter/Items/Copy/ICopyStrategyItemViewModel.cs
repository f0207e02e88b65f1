using Mobile.ViewModels.Apps.Blotter.Items;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// An event of the user's own strategy.
    /// </summary>
    public interface ICopyStrategyItemViewModel : IBlotterItemViewModel
    {
        ICopyStrategyContentViewModel ContentViewModel { get; }

        string ShowDetailsText { get; }

        IMobileCommand ShowDetailsCommand { get; }
    }
}
