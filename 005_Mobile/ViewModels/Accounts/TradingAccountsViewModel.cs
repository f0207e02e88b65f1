/*
 * Builds the trading accounts screen as a flat list of header entries and account rows. The list
 * is rebuilt from the accounts service on construction and on every AccountsChanged event. Unlike
 * the picker, it does not drop hidden accounts. Each rebuild creates fresh row models, so an edit
 * made through a row reaches the screen only on the next reload. Dispose detaches the handler from
 * the shared service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Application.Configuration;
using Common.Domain.Broker;
using Common.Domain.CId.Account;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Accounts.Services;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Accounts
{
    /// <summary>
    /// The user's trading accounts under sharing-status headers; reloads when an account changes. Sharing is offered
    /// only in a build with shared access.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(TradingAccountsViewModel))]
    public class TradingAccountsViewModel : ViewModelBase, INavigatableViewModel, IDisposable
    {
        private static readonly ILogger Logger = LoggerFactory.GetClassLogger(nameof(TradingAccountsViewModel));

        private readonly TradingAccountsService _accountsService;
        private readonly INavigationService _navigationService;
        private readonly IBrokerLogoRepository _logoRepository;
        private readonly IBuildConfiguration _buildConfiguration;
        private readonly IAccountSharingService _sharingService;
        private IReadOnlyList<object> _accounts = Array.Empty<object>();

        public TradingAccountsViewModel(TradingAccountsService accountsService, INavigationService navigationService,
                                        IBrokerLogoRepository logoRepository, IBuildConfiguration buildConfiguration, IAccountSharingService sharingService = null)
        {
            _accountsService = accountsService;
            _navigationService = navigationService;
            _logoRepository = logoRepository;
            _buildConfiguration = buildConfiguration;
            // The sharing service is kept only when the build enables shared access. Otherwise
            // every row gets null and offers no sharing, even if the container supplied a service.
            _sharingService = buildConfiguration.IsSharedAccessEnabled ? sharingService : null;
            _accountsService.AccountsChanged += OnAccountsChanged;
            // Starts the first load. The constructor may return before the load completes, leaving
            // Accounts empty until then.
            OnAccountsChanged();
        }

        public string AnalyticScreenId => "Trading accounts";

        /// <summary>Sharing-status headers, each followed by its accounts.</summary>
        public IReadOnlyList<object> Accounts
        {
            get => _accounts;
            private set => SetProperty(ref _accounts, value);
        }

        public void Dispose()
        {
            _accountsService.AccountsChanged -= OnAccountsChanged;
        }

        /// <summary>
        /// An event handler, hence async void. Read failures are logged, and the previous list
        /// stays in place.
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
            // Groups by whether SharedWith is empty and orders by the SharingStatus key, so each
            // header comes before its accounts. An empty account list yields no headers at all.
            foreach (IGrouping<SharingStatus, CIdTraderAccount> group in accounts
                .GroupBy(a => string.IsNullOrEmpty(a.SharedWith) ? SharingStatus.Unshared : SharingStatus.SharedByMe)
                .OrderBy(g => g.Key))
            {
                items.Add(new AccountSharingStatusGroupViewModel(group.Key));
                items.AddRange(group.Select(a => new TradingAccountViewModel(a, _accountsService, _navigationService,
                    new BrokerLogoViewModel(_logoRepository, _buildConfiguration, a.BrokerName, a.BrokerTitle), _sharingService)));
            }

            Accounts = items;
        }
    }
}
