using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions
{
    /// <summary>
    /// A strategy's open positions. The domain has no source of them yet, so the tab is ready and
    /// empty and there is nothing more to load.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(StrategyProviderPositionsTabViewModel))]
    public sealed class StrategyProviderPositionsTabViewModel : ViewModelBase, IStrategyProviderPositionsTabViewModel
    {
        public string Title => "Positions";

        public IReadOnlyList<ICIdPositionViewModel> Positions { get; } = new ICIdPositionViewModel[0];

        public bool IsReady => true;

        public IMobileCommand LoadMoreCommand { get; } = new MobileCommand(null);
    }
}
