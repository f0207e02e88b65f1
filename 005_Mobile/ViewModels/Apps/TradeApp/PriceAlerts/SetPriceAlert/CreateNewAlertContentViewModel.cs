/*
 * Drives the new alert form. Symbols load once in the background, the selector picks the initial
 * symbol, and each change of symbol or quote type resets the price to that symbol's current bid or
 * ask. The create command is enabled only when the account isn't shared with me, loading is over,
 * no request is running, a symbol is chosen and the price is above zero; every input to that rule
 * raises a can-execute change. On success AlertCreated fires; on a null id the error is shown on
 * the price field.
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
using Common.Domain.CId.EmailAlerts.PriceAlerts;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Watchlist;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Validation;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    /// <summary>
    /// Loads the account's symbols, starts the price at the chosen symbol's current bid or ask and
    /// creates the alert on the server. Alerts of an account shared with the user cannot be made.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(CreateNewAlertContentViewModel))]
    public sealed class CreateNewAlertContentViewModel : ViewModelBase, ICreateNewAlertContentViewModel, IDisposable
    {
        private readonly IPriceAlertService _priceAlertService;
        private readonly IAnalyticService _analyticService;
        private readonly PriceAlertSymbolSelectorViewModel _symbolSelector;
        private readonly MobileCommand _createAlertCommand;
        private QuoteType _spotPriceType;
        private ConditionType _conditionType;
        private decimal _spotPrice;
        /// <summary>
        /// The popup option defaults to on; the comment defaults to null and is sent as an empty
        /// string.
        /// </summary>
        private bool _showPopup = true;
        private string _comment;
        /// <summary>
        /// Starts true so the create command stays disabled until LoadSymbolsAsync finishes.
        /// </summary>
        private bool _isLoading = true;
        private string _initialSymbolName;
        /// <summary>
        /// Blocks a second request while one is awaiting the server.
        /// </summary>
        private bool _isCreating;

        public CreateNewAlertContentViewModel(
            IAllWatchlistSymbolRepository symbolRepository,
            ISymbolQuoteSource quoteSource,
            IPriceAlertService priceAlertService,
            ICurrentLinkedAccountProvider currentLinkedAccountProvider,
            ISharingStatusDetectionService sharingStatusDetectionService,
            IAnalyticService analyticService)
        {
            _priceAlertService = priceAlertService;
            _analyticService = analyticService;
            ICIdTraderAccount account = currentLinkedAccountProvider.CurrentLinkedAccount.Value;
            // Unlike the list's rule, a null account is treated as not shared, so creation is
            // allowed.
            AccountIsSharedWithMe = account != null && sharingStatusDetectionService.GetStatus(account) == SharingStatus.SharedWithMe;
            _symbolSelector = new PriceAlertSymbolSelectorViewModel(quoteSource);
            _symbolSelector.SelectedSymbolChanged += OnSelectedSymbolChanged;
            // The task is discarded, so the command returns at once and CanCreateAlert is
            // re-checked as _isCreating changes.
            _createAlertCommand = new MobileCommand(() => _ = CreateAlertAsync(), CanCreateAlert);
            _ = LoadSymbolsAsync(symbolRepository);
        }

        /// <summary>
        /// Raised once the server has the new alert.
        /// </summary>
        public event Action AlertCreated;

        /// <summary>
        /// The symbol chosen first once the symbols are loaded (at once when they already are); the first one when null.
        /// </summary>
        public string InitialSymbolName
        {
            get => _initialSymbolName;
            set
            {
                _initialSymbolName = value;
                // Before loading ends, the value is only stored, and LoadSymbolsAsync passes it to
                // SetSymbols. Afterwards it selects at once; a name not in the list leaves the
                // selection unchanged, because the selector ignores null.
                if (!IsLoading)
                {
                    _symbolSelector.SelectedSymbol = _symbolSelector.Symbols.OfType<SymbolSelectorItemViewModel>().FirstOrDefault(s => s.Symbol.Name == value);
                }
            }
        }

        public bool IsLoading
        {
            get => _isLoading;
            private set => SetProperty(ref _isLoading, value);
        }

        public IPriceAlertSymbolSelectorViewModel SymbolSelectorViewModel => _symbolSelector;

        public ValidationErrors Errors { get; } = new ValidationErrors();

        public QuoteType SpotPriceType
        {
            get => _spotPriceType;
            set
            {
                if (SetProperty(ref _spotPriceType, value))
                {
                    // Switching between bid and ask replaces any typed price with the current
                    // quote of the new side.
                    ResetSpotPrice();
                }
            }
        }

        public ConditionType ConditionType
        {
            get => _conditionType;
            set => SetProperty(ref _conditionType, value);
        }

        public decimal SpotPrice
        {
            get => _spotPrice;
            set
            {
                if (SetProperty(ref _spotPrice, value))
                {
                    // Zero or a negative value sets the price error, and a positive value clears
                    // it; the check runs only when the value actually changes.
                    Errors[nameof(SpotPrice)] = value > 0 ? null : "Enter a price above zero";
                    _createAlertCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Falls back to 1 while no symbol is chosen.
        /// </summary>
        public decimal PipSize => _symbolSelector.Symbol?.GetDigitsInfo().PipSize ?? 1m;

        public bool ShowPopup
        {
            get => _showPopup;
            set => SetProperty(ref _showPopup, value);
        }

        public string Comment
        {
            get => _comment;
            set => SetProperty(ref _comment, value);
        }

        public bool AccountIsSharedWithMe { get; }

        public IMobileCommand CreateAlertCommand => _createAlertCommand;

        public void Dispose()
        {
            _symbolSelector.SelectedSymbolChanged -= OnSelectedSymbolChanged;
            _symbolSelector.Dispose();
        }

        private async Task LoadSymbolsAsync(IAllWatchlistSymbolRepository symbolRepository)
        {
            IReadOnlyCollection<ISymbol> symbols = await symbolRepository.TryGetSymbolsAsync(PublicCancellationToken.None);
            // A null result becomes an empty list, which leaves no symbol selected and the create
            // command disabled.
            _symbolSelector.SetSymbols(symbols ?? Array.Empty<ISymbol>(), InitialSymbolName);
            // Cleared only after SetSymbols, so an InitialSymbolName set during loading is the one
            // SetSymbols receives.
            IsLoading = false;
            _createAlertCommand.RaiseCanExecuteChanged();
        }

        private void OnSelectedSymbolChanged()
        {
            RaisePropertyChanged(nameof(PipSize));
            ResetSpotPrice();
            _createAlertCommand.RaiseCanExecuteChanged();
        }

        private void ResetSpotPrice()
        {
            // Without quotes for the chosen symbol, the current price is left as it is.
            if (_symbolSelector.TryGetQuotes(out Quote bid, out Quote ask))
            {
                SpotPrice = SpotPriceType == QuoteType.Bid ? bid.Price : ask.Price;
            }
        }

        private bool CanCreateAlert()
        {
            return !AccountIsSharedWithMe && !IsLoading && !_isCreating && _symbolSelector.Symbol != null && SpotPrice > 0;
        }

        private async Task CreateAlertAsync()
        {
            _isCreating = true;
            _createAlertCommand.RaiseCanExecuteChanged();
            try
            {
                long? id = await _priceAlertService.AddPriceAlertAsync(
                    _symbolSelector.Symbol.Name, SpotPriceType, ConditionType, SpotPrice, Comment ?? string.Empty, ShowPopup, PublicCancellationToken.None);
                // A null id means the server did not create the alert; the form stays open and
                // shows the error on the price field.
                if (id.HasValue)
                {
                    _analyticService.Track(new PriceAlertCreatedAnalyticEvent("New alert", _symbolSelector.Symbol.Name));
                    AlertCreated?.Invoke();
                }
                else
                {
                    Errors[nameof(SpotPrice)] = "The alert was not created";
                }
            }
            finally
            {
                // Cleared in finally so that a thrown request still re-enables the command.
                _isCreating = false;
                _createAlertCommand.RaiseCanExecuteChanged();
            }
        }
    }
}
