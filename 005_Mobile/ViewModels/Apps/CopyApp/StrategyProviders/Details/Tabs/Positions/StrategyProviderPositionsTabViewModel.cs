/*
 * Shows a strategy's open positions. The constructor starts a single unawaited load from the
 * trading repository. The load wraps each position in a row view model whose details command calls
 * back into ShowDetails, then raises IsReady. ShowDetails navigates to a details page built by the
 * factory from the tapped row. Positions starts as an empty array, so bindings never see null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Copy.StrategyProviders;
using Common.Domain.Copy.StrategyProviders.Trading;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Services.Navigation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions
{
    /// <summary>
    /// A strategy's open positions, loaded once when the tab is made; the service sends them all, so
    /// there is nothing more to load.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(StrategyProviderPositionsTabViewModel))]
    public sealed class StrategyProviderPositionsTabViewModel : ViewModelBase, IStrategyProviderPositionsTabViewModel
    {
        private readonly INavigationService _navigationService;
        private readonly IFactory<ICIdPositionViewModel, CIdPositionDetailsPageViewModel> _detailsFactory;
        /// <summary>
        /// The empty array lets the view bind before the load ends, and it stays empty when no
        /// trading data comes back.
        /// </summary>
        private IReadOnlyList<ICIdPositionViewModel> _positions = new ICIdPositionViewModel[0];
        private bool _isReady;

        public StrategyProviderPositionsTabViewModel(IStrategyProvider strategyProvider, IStrategyProviderTradingRepository tradingRepository,
            INavigationService navigationService, IFactory<ICIdPositionViewModel, CIdPositionDetailsPageViewModel> detailsFactory)
        {
            _navigationService = navigationService;
            _detailsFactory = detailsFactory;
            // Not awaited: IsReady stays false until this load finishes.
            _ = LoadAsync(strategyProvider, tradingRepository);
        }

        public string Title => "Positions";

        public IReadOnlyList<ICIdPositionViewModel> Positions
        {
            get => _positions;
            private set => SetProperty(ref _positions, value);
        }

        public bool IsReady
        {
            get => _isReady;
            private set => SetProperty(ref _isReady, value);
        }

        /// <summary>
        /// The can-execute delegate always returns false, since the whole list arrives in one load.
        /// </summary>
        public IMobileCommand LoadMoreCommand { get; } = new MobileCommand(() => { }, () => false);

        private async Task LoadAsync(IStrategyProvider strategyProvider, IStrategyProviderTradingRepository tradingRepository)
        {
            StrategyProviderTrading trading = await tradingRepository.GetTradingAsync(strategyProvider, PublicCancellationToken.None);
            if (trading != null)
            {
                // The cast makes Select yield the interface type. ToList builds the rows once, so
                // enumerating Positions again does not create new rows with new commands.
                Positions = trading.Positions.Select(p => (ICIdPositionViewModel)new CIdPositionViewModel(p, ShowDetails)).ToList();
            }

            // Set even when trading is null, so the view stops waiting and shows the empty list.
            IsReady = true;
        }

        private void ShowDetails(ICIdPositionViewModel position)
        {
            // The factory builds a details page from the tapped row inside the lambda handed to
            // the navigation service.
            _navigationService.Navigate(() => _detailsFactory.Create(position));
        }
    }
}
