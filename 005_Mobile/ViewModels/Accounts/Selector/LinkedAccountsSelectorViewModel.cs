/*
 * Keeps the account picker's list and selection in step with the accounts service and the
 * current-account provider. The list is rebuilt asynchronously on construction and on every
 * AccountsChanged event. Hidden accounts are dropped, and the rest are grouped into unshared and
 * shared-by-me, each group led by a header entry. A user's pick writes through CurrentAccount to
 * the provider. A switch made elsewhere arrives through the provider's Invalidated event and
 * updates the selection without writing back. Dispose detaches both handlers; until then the
 * single shared service keeps this instance reachable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events;
using Common.Domain.Application.Configuration;
using Common.Domain.Broker;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.ViewModels.Accounts.Services;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Accounts.Selector
{
    /// <summary>
    /// The picker of the user's visible trading accounts under sharing-status headers; picking one switches the
    /// current account, and the picker follows the current account when it is switched elsewhere (or shows none while
    /// there is none).
    /// </summary>
    [Export(typeof(ILinkedAccountsSelectorViewModel), InstanceKind.MultiInstance)]
    public class LinkedAccountsSelectorViewModel : ViewModelBase, ILinkedAccountsSelectorViewModel, IDisposable
    {
        private static readonly ILogger Logger = LoggerFactory.GetClassLogger(nameof(LinkedAccountsSelectorViewModel));

        private readonly TradingAccountsService _accountsService;
        private readonly IBrokerLogoRepository _logoRepository;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly CurrentLinkedAccountProvider _currentAccountProvider;
        private readonly IAnalyticService _analyticService;
        /// <summary>
        /// Starts as an empty array so that bindings see a list before the first load finishes.
        /// </summary>
        private IEnumerable _accounts = Array.Empty<object>();
        /// <summary>
        /// Typed as object because the list mixes header entries and accounts. The setter admits
        /// only accounts or null.
        /// </summary>
        private object _currentAccount;

        public LinkedAccountsSelectorViewModel(TradingAccountsService accountsService, IBrokerLogoRepository logoRepository, IBuildConfiguration buildConfiguration,
            CurrentLinkedAccountProvider currentAccountProvider, IAnalyticService analyticService)
        {
            _accountsService = accountsService;
            _logoRepository = logoRepository;
            _buildConfiguration = buildConfiguration;
            _currentAccountProvider = currentAccountProvider;
            _analyticService = analyticService;
            _accountsService.AccountsChanged += OnAccountsChanged;
            _currentAccountProvider.CurrentLinkedAccount.Invalidated += OnCurrentAccountSwitched;
            OnAccountsChanged();
        }

        public IEnumerable Accounts
        {
            get => _accounts;
            private set => SetProperty(ref _accounts, value);
        }

        public object CurrentAccount
        {
            get => _currentAccount;
            set
            {
                // Headers and other objects are ignored, so tapping a header never changes the
                // selection. Null clears the selection without touching the provider. Only a
                // changed LinkedAccountViewModel switches the provider.
                if ((value == null || value is LinkedAccountViewModel) && SetProperty(ref _currentAccount, value) && value is LinkedAccountViewModel linked)
                {
                    long? previousId = _currentAccountProvider.CurrentLinkedAccount.Value?.CtidTraderAccountId;
                    _currentAccountProvider.SwitchTo(linked.Account.CtidTraderAccountId);
                    // No analytics event is sent when there was no previous account or when the
                    // same account is reselected. For example, moving from no current account to
                    // account 7 is not reported.
                    if (previousId.HasValue && previousId != linked.Account.CtidTraderAccountId)
                    {
                        _analyticService.Track(new MobileAccountSwitchedAnalyticEvent(linked.Account.TraderId, linked.Account.Environment));
                    }
                }
            }
        }

        public void Dispose()
        {
            _accountsService.AccountsChanged -= OnAccountsChanged;
            _currentAccountProvider.CurrentLinkedAccount.Invalidated -= OnCurrentAccountSwitched;
        }

        private void OnCurrentAccountSwitched()
        {
            long? currentId = _currentAccountProvider.CurrentLinkedAccount.Value?.CtidTraderAccountId;
            LinkedAccountViewModel current = _accounts.OfType<LinkedAccountViewModel>().FirstOrDefault(a => a.Account.CtidTraderAccountId == currentId);
            // If the provider's account is not in the list, the selection is left as it is; it is
            // cleared only when the provider has no account. Writing the field directly skips the
            // setter, so this never calls SwitchTo back into the provider.
            if (current != null || currentId == null)
            {
                SetProperty(ref _currentAccount, current, nameof(CurrentAccount));
            }
        }

        /// <summary>
        /// An async void event handler, so exceptions have no caller to reach and are caught and
        /// logged here. On failure the previous list stays in place.
        /// </summary>
        private async void OnAccountsChanged()
        {
            try
            {
                await LoadAsync();
            }
            catch (Exception exception)
            {
                Logger.Warn(exception, "Accounts could not be read");
            }
        }

        private async Task LoadAsync()
        {
            IReadOnlyList<CIdTraderAccount> accounts = await _accountsService.GetAccountsAsync();
            var items = new List<object>();
            // Grouping is by whether SharedWith is empty, and the groups are ordered by their
            // SharingStatus key. An account with a non-empty SharedWith goes under SharedByMe.
            foreach (IGrouping<SharingStatus, CIdTraderAccount> group in accounts
                .Where(a => !a.IsHidden)
                .GroupBy(a => string.IsNullOrEmpty(a.SharedWith) ? SharingStatus.Unshared : SharingStatus.SharedByMe)
                .OrderBy(g => g.Key))
            {
                items.Add(new AccountSharingStatusGroupViewModel(group.Key));
                items.AddRange(group.Select(a => new LinkedAccountViewModel(a,
                    new BrokerLogoViewModel(_logoRepository, _buildConfiguration, a.BrokerName, a.BrokerTitle))));
            }

            LinkedAccountViewModel[] linked = items.OfType<LinkedAccountViewModel>().ToArray();
            Accounts = items;
            long? currentId = _currentAccountProvider.CurrentLinkedAccount.Value?.CtidTraderAccountId;
            // The new selection is chosen in this order: the provider's current account, then the
            // entry equal to the old selection (same id and title), then the first account. With
            // no accounts the selection is null. Because this goes through the setter, a different
            // pick here also switches the provider.
            CurrentAccount = linked.FirstOrDefault(a => a.Account.CtidTraderAccountId == currentId)
                ?? linked.FirstOrDefault(a => a.Equals(_currentAccount))
                ?? linked.FirstOrDefault();
        }
    }
}
