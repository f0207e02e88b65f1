using Common.Domain.Blotter;
using Common.Domain.Blotter.Events;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    public sealed class TargetBlotterItemViewModel : BlotterItemViewModelBase, ITargetBlotterItemViewModel
    {
        public TargetBlotterItemViewModel(ITargetBlotterItem item, INavigationService navigationService, IMobileCommand showSettingsCommand,
            IBlotterSymbolValueFormatterService formatter)
            : base(item, item.SymbolModel?.Name ?? item.TradingCentralTarget.SymbolName)
        {
            ContentViewModel = new TargetBlotterContentViewModel(item, navigationService, showSettingsCommand, formatter);
        }

        public ITargetBlotterContentViewModel ContentViewModel { get; }
    }
}
