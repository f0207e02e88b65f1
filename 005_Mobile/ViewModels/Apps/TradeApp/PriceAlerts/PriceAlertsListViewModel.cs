/*
 * Builds the alert rows from the repository's alert collection, filtered to one symbol or none and
 * sorted by symbol name. It rebuilds them all whenever the collection changes, an alert updates,
 * the filter changes or the account's symbol list arrives. Each rebuild disposes the old rows, so
 * only the current rows stay subscribed to their alerts. Edit rights are fixed at construction
 * from the current account's sharing status, and they gate the cancel all command as well as each
 * row's cancel command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Symbols;
using Common.Domain.Watchlist;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    /// <summary>
    /// Lists the price alerts (of one symbol when <see cref="SymbolName"/> is set). Alerts of an
    /// account shared with the user cannot be cancelled; symbols the account lacks show as absent.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IPriceAlertsListViewModel), typeof(PriceAlertsListViewModel))]
    public class PriceAlertsListViewModel : ViewModelBase, IPriceAlertsListViewModel, IDisposable
    {
        private readonly ICIdPriceAlertsRepository _repository;
        private readonly IPriceAlertService _priceAlertService;
        private readonly IAnalyticService _analyticService;
        private readonly MobileCommand _cancelAllCommand;
        /// <summary>
        /// Null until the account's symbols load; while it is null, every symbol counts as
        /// tradable.
        /// </summary>
        private HashSet<string> _accountSymbols;
        private IReadOnlyList<IPriceAlertViewModel> _items = Array.Empty<IPriceAlertViewModel>();
        private string _symbolName;

        public PriceAlertsListViewModel(
            ICIdPriceAlertsRepository repository,
            IPriceAlertService priceAlertService,
            IAllWatchlistSymbolRepository symbolRepository,
            ICurrentLinkedAccountProvider currentLinkedAccountProvider,
            ISharingStatusDetectionService sharingStatusDetectionService,
            IAnalyticService analyticService)
        {
            _repository = repository;
            _priceAlertService = priceAlertService;
            _analyticService = analyticService;
            ICIdTraderAccount account = currentLinkedAccountProvider.CurrentLinkedAccount.Value;
            // With no linked account the list stays editable; only an account shared with me is
            // read-only.
            CanEdit = account == null || sharingStatusDetectionService.GetStatus(account) != SharingStatus.SharedWithMe;
            LoadingStatusViewModel = new LoadingStatusViewModel(repository);
            _cancelAllCommand = new MobileCommand(() => CancelAllAsync(), () => IsCancelAllVisible);
            _repository.Notifications.Changed += Rebuild;
            _repository.NotificationUpdated += OnNotificationUpdated;
            // Not awaited: the Rebuild below runs before the symbols arrive, and the load triggers
            // a second rebuild when they do.
            _ = LoadAccountSymbolsAsync(symbolRepository);
            Rebuild();
        }

        public bool CanEdit { get; }

        /// <summary>Null lists the alerts of every symbol.</summary>
        public string SymbolName
        {
            get => _symbolName;
            set
            {
                if (SetProperty(ref _symbolName, value))
                {
                    Rebuild();
                }
            }
        }

        public IReadOnlyList<IPriceAlertViewModel> Items
        {
            get => _items;
            private set
            {
                // Old rows are disposed before the swap so they stop listening to their alerts.
                // The cancel all visibility and command state depend on the item count, so they
                // are refreshed after every set.
                DisposeItems();
                SetProperty(ref _items, value);
                RaisePropertyChanged(nameof(IsCancelAllVisible));
                _cancelAllCommand.RaiseCanExecuteChanged();
            }
        }

        public LoadingStatusViewModel LoadingStatusViewModel { get; }

        public IMobileCommand CancelAllCommand => _cancelAllCommand;

        public bool IsCancelAllVisible => CanEdit && Items.Count > 0;

        public void Dispose()
        {
            _repository.Notifications.Changed -= Rebuild;
            _repository.NotificationUpdated -= OnNotificationUpdated;
            LoadingStatusViewModel.Dispose();
            DisposeItems();
        }

        private async Task LoadAccountSymbolsAsync(IAllWatchlistSymbolRepository symbolRepository)
        {
            IReadOnlyCollection<ISymbol> symbols = await symbolRepository.TryGetSymbolsAsync(PublicCancellationToken.None);
            // A null result becomes an empty set, which marks every alert's symbol as absent
            // rather than tradable.
            _accountSymbols = new HashSet<string>((symbols ?? Array.Empty<ISymbol>()).Select(s => s.Name));
            Rebuild();
        }

        private void OnNotificationUpdated(IPriceAlert alert)
        {
            Rebuild();
        }

        private void Rebuild()
        {
            // Example: with alerts for usdjpy, EURUSD and gbpusd and no filter, the
            // case-insensitive order gives EURUSD, gbpusd, usdjpy. With SymbolName set to EURUSD,
            // the ordinal equality keeps only alerts whose name matches exactly, case included.
            Items = _repository.Notifications
                .Where(a => SymbolName == null || a.SymbolName == SymbolName)
                .OrderBy(a => a.SymbolName, StringComparer.OrdinalIgnoreCase)
                .Select(a => (IPriceAlertViewModel)new PriceAlertViewModel(a, GetSymbolState(a.SymbolName), CanEdit, _priceAlertService, _analyticService))
                .ToArray();
        }

        private SymbolState GetSymbolState(string symbolName)
        {
            return _accountSymbols == null || _accountSymbols.Contains(symbolName) ? SymbolState.Tradable : SymbolState.Absent;
        }

        private async Task CancelAllAsync()
        {
            // The rows are copied first because Items may be replaced by a rebuild while the loop
            // awaits. Removals run one after another, with one analytic event per alert, and a
            // thrown removal ends the loop.
            foreach (PriceAlertViewModel item in Items.OfType<PriceAlertViewModel>().ToArray())
            {
                await _priceAlertService.RemovePriceAlertAsync(item.Alert, PublicCancellationToken.None);
                _analyticService.Track(new PriceAlertRemovedAnalyticEvent("Cancel all"));
            }
        }

        private void DisposeItems()
        {
            foreach (IDisposable item in _items.OfType<IDisposable>())
            {
                item.Dispose();
            }
        }
    }
}
