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
    /// Opens the list of the account's symbols that a currency's news touches: those quoted in it or priced against it.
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

        public async Task ShowForCurrencyAsync(string currency)
        {
            IReadOnlyCollection<ISymbol> symbols = await _symbolRepository.TryGetSymbolsAsync(PublicCancellationToken.None);
            IEnumerable<ISymbol> affected = symbols.Where(s => s.BaseAsset?.Name == currency || s.QuoteAsset?.Name == currency);
            _navigationService.Navigate(() => new AffectedSymbolListViewModel(affected, _overviewFactory, _navigationService));
        }
    }
}
