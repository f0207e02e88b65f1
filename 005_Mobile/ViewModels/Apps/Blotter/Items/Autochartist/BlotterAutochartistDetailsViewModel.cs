/*
 * Gives the feed its own Autochartist details screen. It wraps the trade app's details view model
 * and passes every property through to it, so the feed reuses the same behaviour and reports only
 * its own analytics screen id.
 */
using System.ComponentModel;
using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Apps.TradeApp.Autochartists.Details;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.Blotter.Items.Autochartist
{
    /// <summary>
    /// An Autochartist pattern of the feed in full: the trade app's details screen, opened from the
    /// feed.
    /// </summary>
    public sealed class BlotterAutochartistDetailsViewModel : IAutochartistDetailsViewModel
    {
        private readonly AutochartistDetailsViewModel _details;

        public BlotterAutochartistDetailsViewModel(string symbolName, IAutochartistViewModel autochartistViewModel, IBlotterTradeViewModel tradeViewModel)
        {
            _details = new AutochartistDetailsViewModel(symbolName, autochartistViewModel, tradeViewModel);
        }

        /// <summary>
        /// Handlers attach to the wrapped view model, so change notifications carry that model as
        /// sender, not this wrapper.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add => _details.PropertyChanged += value;
            remove => _details.PropertyChanged -= value;
        }

        /// <summary>
        /// The only member not taken from the wrapped view model.
        /// </summary>
        public string AnalyticScreenId => "BlotterAutochartistDetails";

        public IAutochartistViewModel AutochartistViewModel => _details.AutochartistViewModel;

        public string SymbolName => _details.SymbolName;

        public IBlotterTradeViewModel TradeViewModel => _details.TradeViewModel;

        public bool ShowCopyright => _details.ShowCopyright;

        public IMobileCommand ShowCopyrightCommand => _details.ShowCopyrightCommand;
    }
}
