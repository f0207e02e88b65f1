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

        public AutochartistItemViewModel(IAutochartistBlotterItem item, Action<BlotterAutochartistDetailsViewModel> showDetails, IMobileCommand showSettingsCommand)
            : base(item, item.SymbolModel?.Name)
        {
            _autochartist = new AutochartistViewModel(item.Autochartist, time => time.ToUserTime());
            ShowDetailsCommand = new MobileCommand(() => showDetails(new BlotterAutochartistDetailsViewModel(Title, _autochartist, TradeViewModel)));
            ShowSettingsCommand = showSettingsCommand;
        }

        public IBlotterAutochartistViewModel AutochartistViewModel => _autochartist;

        /// <summary>Trading from the feed needs the trade view model of the quick trade, not made here yet.</summary>
        public bool IsSymbolApplicable => TradeViewModel != null;

        public IBlotterTradeViewModel TradeViewModel => null;

        public bool IsInVisibleArea { get; set; }

        public IMobileCommand ShowDetailsCommand { get; }

        public IMobileCommand ShowSettingsCommand { get; }
    }
}
