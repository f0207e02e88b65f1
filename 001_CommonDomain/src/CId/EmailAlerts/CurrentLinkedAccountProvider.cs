using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Account.Events;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Common.Domain.Copy.Followers;
using Common.Domain.Repositories.Account;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.CId.EmailAlerts
{
    /// <summary>
    /// The account the user works in: the one last switched to, else the first the server lists.
    /// The accounts are loaded when the user signs in, again after each load of the copyings (money moves
    /// between them and the accounts) and after an account is made, and on a switch to an account not loaded yet (one
    /// made since), which is applied once it is. A sign-out forgets the accounts and the one switched to. The accounts
    /// loaded are the user's linked accounts, ready once first loaded.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ICurrentLinkedAccountProvider), typeof(CurrentLinkedAccountProvider), typeof(ILoginableLinkedAccountRepository))]
    public sealed class CurrentLinkedAccountProvider : ReadyStatusProviderBase, ICurrentLinkedAccountProvider, ILoginableLinkedAccountRepository
    {
        private readonly CopyTradingConnection _connection;
        private readonly CurrentAccountValueSource _current = new CurrentAccountValueSource();
        private List<CIdTraderAccount> _accounts = new List<CIdTraderAccount>();
        private long? _currentAccountId;

        public CurrentLinkedAccountProvider(CopyTradingConnection connection, FollowerRepository followerRepository,
            IAccountCreatedEventSource accountCreatedEventSource)
        {
            _connection = connection;
            _connection.Ready += () => _ = ReloadAsync();
            _connection.NotReady += OnNotReady;
            followerRepository.Reloaded += () => _ = ReloadAsync();
            accountCreatedEventSource.AccountCreated += created => _ = ReloadAsync();
            if (_connection.IsReady)
            {
                _ = ReloadAsync();
            }
        }

        public IValueSource<ICIdTraderAccount> CurrentLinkedAccount => _current;

        public IReadOnlyCollection<ICIdTraderAccount> Accounts => _accounts;

        /// <summary>Raised after each load of the accounts.</summary>
        public event Action AccountsLoaded;

        /// <summary>Makes the account with this id the current one.</summary>
        public void SwitchTo(long ctidTraderAccountId)
        {
            _currentAccountId = ctidTraderAccountId;
            if (_accounts.Any(a => a.CtidTraderAccountId == ctidTraderAccountId))
            {
                Apply();
            }
            else if (_connection.IsReady)
            {
                // An account made since the last load (a new demo or live one).
                _ = ReloadAsync();
            }
        }

        private void OnNotReady()
        {
            if (_connection.AuthToken == null)
            {
                _accounts = new List<CIdTraderAccount>();
                _currentAccountId = null;
                _current.Set(null);
                IsReady = false;
            }
        }

        private async Task ReloadAsync()
        {
            RequestResult<JsonElement> result = await _connection.SendAsync("GetAccounts", null, PublicCancellationToken.None);
            if (!result.Succeed)
            {
                return;
            }

            CIdTraderAccount[] loaded = result.Response.GetProperty("accounts").Deserialize<CIdTraderAccount[]>(CopyTradingConnection.Options);
            _accounts = loaded.Select(a =>
            {
                CIdTraderAccount known = _accounts.FirstOrDefault(k => k.CtidTraderAccountId == a.CtidTraderAccountId);
                known?.UpdateFrom(a);
                return known ?? a;
            }).ToList();
            Apply();
            IsReady = true;
            AccountsLoaded?.Invoke();
        }

        private void Apply()
        {
            ICIdTraderAccount account = _accounts.FirstOrDefault(a => a.CtidTraderAccountId == _currentAccountId)
                ?? _accounts.FirstOrDefault(a => !a.IsHidden)
                ?? _accounts.FirstOrDefault();
            _current.Set(account);
        }

        private sealed class CurrentAccountValueSource : AbstractValueSource<ICIdTraderAccount>, IValueSource<ICIdTraderAccount>
        {
            private ICIdTraderAccount _value;

            public override ICIdTraderAccount Value => _value;

            public void Set(ICIdTraderAccount value)
            {
                if (!ReferenceEquals(_value, value))
                {
                    _value = value;
                    Invalidate();
                }
            }

            public void Dispose()
            {
            }
        }
    }
}
