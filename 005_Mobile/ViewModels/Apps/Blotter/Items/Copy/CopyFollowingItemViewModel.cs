/*
 * Blotter row for an event of a strategy the user copies, titled with the strategy provider's
 * name. Its strategy card is a CopyStrategyContentViewModel built from the investment info. Its
 * details command is the investment command the caller supplies.
 */
using Common.Domain.Blotter.Events;
using Mobile.LocalizedStrings;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// An event of a strategy the user copies; the chart shows while the copying runs.
    /// </summary>
    public sealed class CopyFollowingItemViewModel : BlotterItemViewModelBase, ICopyFollowingViewModel
    {
        public CopyFollowingItemViewModel(IBlotterItem item, ICopyInvestmentEventInfo info, IMobileCommand showInvestmentCommand)
            : base(item, info.StrategyProviderName)
        {
            ContentViewModel = new CopyStrategyContentViewModel(info);
            ShowDetailsCommand = showInvestmentCommand;
        }

        public ICopyStrategyContentViewModel ContentViewModel { get; }

        /// <summary>
        /// The chart is hidden only for the CopyFollowingStarted type; every other item type shows
        /// it.
        /// </summary>
        public bool IsChartVisible => ItemType != BlotterItemType.CopyFollowingStarted;

        public string ShowDetailsText => MobileStrings.GoToInvestmentWithRightArrow;

        public IMobileCommand ShowDetailsCommand { get; }
    }
}
