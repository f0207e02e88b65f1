/*
 * Shows a target blotter item as a row titled with its symbol name, falling back to the target's
 * own symbol name when the item has no symbol model. The content view model does the display and
 * gets the same trade view model, which this row disposes along with itself.
 */
using Common.Domain.Blotter;
using Common.Domain.Blotter.Events;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    public sealed class TargetBlotterItemViewModel : BlotterItemViewModelBase, ITargetBlotterItemViewModel
    {
        private readonly TargetTradeViewModel _trade;

        /// <summary>
        /// The trade view model passed here is shared with the content view model, but only this
        /// row disposes it.
        /// </summary>
        public TargetBlotterItemViewModel(ITargetBlotterItem item, INavigationService navigationService, IMobileCommand showSettingsCommand,
            IBlotterSymbolValueFormatterService formatter, TargetTradeViewModel trade)
            : base(item, item.SymbolModel?.Name ?? item.TradingCentralTarget.SymbolName)
        {
            _trade = trade;
            ContentViewModel = new TargetBlotterContentViewModel(item, navigationService, showSettingsCommand, formatter, trade);
        }

        public ITargetBlotterContentViewModel ContentViewModel { get; }

        public override void Dispose()
        {
            base.Dispose();
            // The base is disposed first. The null check covers a row built without a trade view
            // model.
            _trade?.Dispose();
        }
    }
}
