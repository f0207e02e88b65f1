using System;
using Common.Domain.Blotter.Events;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;
using Mobile.ViewModels.Services.Time;

namespace Mobile.ViewModels.Apps.Blotter.Items.Autochartist
{
    /// <summary>
    /// An Autochartist signal of the feed: the pattern on its symbol, the way to its details and to the
    /// filter of signal symbols.
    /// </summary>
    public sealed class AutochartistItemViewModel : BlotterItemViewModelBase, IAutochartistItemViewModel
    {
        private readonly AutochartistViewModel _autochartist;
        private readonly BlotterTradeViewModel _trade;

        public AutochartistItemViewModel(IAutochartistBlotterItem item, Action<BlotterAutochartistDetailsViewModel> showDetails, IMobileCommand showSettingsCommand,
            BlotterTradeViewModel trade)
            : base(item, item.SymbolModel?.Name)
        {
            _trade = trade;
            _autochartist = new AutochartistViewModel(item.Autochartist, time => time.ToUserTime(), item.SymbolModel?.Digits);
            ShowDetailsCommand = new MobileCommand(() => showDetails(new BlotterAutochartistDetailsViewModel(Title, _autochartist, TradeViewModel)));
            ShowSettingsCommand = showSettingsCommand;
        }

        public IBlotterAutochartistViewModel AutochartistViewModel => _autochartist;

        public bool IsSymbolApplicable => TradeViewModel != null;

        /// <summary>The pattern's trade, as the overview's card offers it; null where the account has no such symbol.</summary>
        public IBlotterTradeViewModel TradeViewModel => _trade;

        public bool IsInVisibleArea { get; set; }

        public IMobileCommand ShowDetailsCommand { get; }

        public IMobileCommand ShowSettingsCommand { get; }

        public override void Dispose()
        {
            base.Dispose();
            _trade?.Dispose();
        }
    }
}
