using Common.Domain.Blotter.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.Copy
{
    /// <summary>
    /// The user's strategy was created, changed, started, stopped or removed.
    /// </summary>
    public sealed class CopyStrategyItemViewModel : BlotterItemViewModelBase, ICopyStrategyItemViewModel
    {
        public CopyStrategyItemViewModel(IBlotterItem item, ICopyStrategyEventInfo info)
            : base(item, info.StrategyProviderName)
        {
            ContentViewModel = new CopyStrategyContentViewModel(info);
        }

        public ICopyStrategyContentViewModel ContentViewModel { get; }

        public string ShowDetailsText => MobileStrings.Copy_GoToStrategy;

        /// <summary>Opening the strategy needs a way to find it by its id, which the domain has not yet.</summary>
        public IMobileCommand ShowDetailsCommand { get; } = new MobileCommand(null);
    }
}
