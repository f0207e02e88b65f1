using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Symbols.AffectedSymbols;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.News.Details
{
    /// <summary>
    /// One economic event on its own screen, from where the symbols of its currency are listed.
    /// </summary>
    public sealed class NewsDetailsViewModel : ViewModelBase, INavigatableViewModel
    {
        public NewsDetailsViewModel(INewsInfoViewModel newsInfoViewModel, AffectedSymbolsService affectedSymbolsService)
        {
            NewsInfoViewModel = newsInfoViewModel;
            ShowAffectedSymbolsCommand = new MobileCommand(() => affectedSymbolsService.ShowForCurrencyAsync(newsInfoViewModel.Currency));
        }

        public string AnalyticScreenId => "NewsDetails";

        public INewsInfoViewModel NewsInfoViewModel { get; }

        public IMobileCommand ShowAffectedSymbolsCommand { get; }
    }
}
