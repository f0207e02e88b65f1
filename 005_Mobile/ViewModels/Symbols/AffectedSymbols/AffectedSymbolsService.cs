using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Symbols;
using Common.Domain.Watchlist;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Symbols.AffectedSymbols
{
    /// <summary>
    /// Opens the list of the account's symbols that a currency's news touches (those quoted in it or priced against it), or
    /// that a broker's message names.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(AffectedSymbolsService))]
    public sealed class AffectedSymbolsService
    {
        private readonly IAllWatchlistSymbolRepository _symbolRepository;
        private readonly IFactory<ISymbol, SymbolOverviewViewModel> _overviewFactory;
        private readonly INavigationService _navigationService;

        public AffectedSymbolsService(IAllWatchlistSymbolRepository symbolRepository, IFactory<ISymbol, SymbolOverviewViewModel> overviewFactory,
            INavigationService navigationService)
        {
            _symbolRepository = symbolRepository;
            _overviewFactory = overviewFactory;
            _navigationService = navigationService;
        }

        public Task ShowForCurrencyAsync(string currency)
        {
            return ShowAsync(s => s.BaseAsset?.Name == currency || s.QuoteAsset?.Name == currency);
        }

        /// <summary>Opens the list with the symbol of that name, as a message about it names it.</summary>
        public Task ShowForSymbolAsync(string symbolName)
        {
            return ShowAsync(s => s.Name == symbolName);
        }

        private async Task ShowAsync(Func<ISymbol, bool> isAffected)
        {
            IReadOnlyCollection<ISymbol> symbols = await _symbolRepository.TryGetSymbolsAsync(PublicCancellationToken.None);
            IEnumerable<ISymbol> affected = symbols.Where(isAffected);
            _navigationService.Navigate(() => new AffectedSymbolListViewModel(affected, _overviewFactory, _navigationService));
        }
    }
}
