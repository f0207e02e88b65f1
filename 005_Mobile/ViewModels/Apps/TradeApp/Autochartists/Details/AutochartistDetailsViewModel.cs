using Mobile.ViewModels.Apps.Blotter.Items.Trade;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists.Details
{
    /// <summary>
    /// One Autochartist pattern in full; the copyright note is shown or hidden by its button.
    /// </summary>
    public sealed class AutochartistDetailsViewModel : ViewModelBase, IAutochartistDetailsViewModel
    {
        private bool _showCopyright;

        public AutochartistDetailsViewModel(string symbolName, IAutochartistViewModel autochartistViewModel, IBlotterTradeViewModel tradeViewModel)
        {
            SymbolName = symbolName;
            AutochartistViewModel = autochartistViewModel;
            TradeViewModel = tradeViewModel;
            // Each run flips ShowCopyright, and SetProperty notifies the view; the private setter
            // leaves this command as the only way to change it.
            ShowCopyrightCommand = new MobileCommand(() => ShowCopyright = !ShowCopyright);
        }

        public string AnalyticScreenId => "AutochartistDetails";

        public IAutochartistViewModel AutochartistViewModel { get; }

        public string SymbolName { get; }

        public IBlotterTradeViewModel TradeViewModel { get; }

        public bool ShowCopyright
        {
            get => _showCopyright;
            private set => SetProperty(ref _showCopyright, value);
        }

        public IMobileCommand ShowCopyrightCommand { get; }
    }
}
