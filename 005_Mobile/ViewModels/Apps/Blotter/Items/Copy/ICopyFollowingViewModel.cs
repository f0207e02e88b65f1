using Mobile.ViewModels.Apps.Blotter.Items;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// An event of a strategy the user copies.
    /// </summary>
    public interface ICopyFollowingViewModel : IBlotterItemViewModel
    {
        ICopyStrategyContentViewModel ContentViewModel { get; }

        bool IsChartVisible { get; }

        string ShowDetailsText { get; }

        IMobileCommand ShowDetailsCommand { get; }
    }
}
