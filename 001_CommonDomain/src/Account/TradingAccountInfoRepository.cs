using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Symbols;
using Core.Container.Attributes;

namespace Common.Domain.Account
{
    /// <summary>
    /// The trading details of the current linked account (login, balance, deposit currency, leverage, stop-out level, kind,
    /// broker). On a
    /// switch it turns not ready, takes the new account's details and turns ready again; balance changes
    /// of the account are passed on while it is current.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ITradingAccountInfoRepository))]
    public sealed class TradingAccountInfoRepository : ReadyStatusProviderBase, ITradingAccountInfoRepository
    {
        private readonly ICurrentLinkedAccountProvider _currentAccountProvider;
        private ICIdTraderAccount _account;
        private long _balanceVersion;

        public TradingAccountInfoRepository(ICurrentLinkedAccountProvider currentAccountProvider)
        {
            _currentAccountProvider = currentAccountProvider;
            _currentAccountProvider.CurrentLinkedAccount.Invalidated += OnCurrentAccountChanged;
            OnCurrentAccountChanged();
        }

        public ITradingAccountInfo TradingAccountInfo => Info;

        private TradingAccountInfo Info { get; } = new TradingAccountInfo();

        private void OnCurrentAccountChanged()
        {
            if (_account != null)
            {
                _account.Updated -= OnAccountUpdated;
            }

            IsReady = false;
            _account = _currentAccountProvider.CurrentLinkedAccount.Value;
            if (_account == null)
            {
                return;
            }

            Info.Id = _account.TraderId ?? _account.CtidTraderAccountId;
            Info.Login = _account.TraderLogin;
            Info.Leverage = _account.Leverage;
            Info.MarginStopoutLevel = _account.MarginStopoutLevel;
            Info.Type = _account.IsLive ? EnvironmentType.Live : EnvironmentType.Demo;
            Info.TraderAccountType = _account.AccountType;
            Info.BrokerName = _account.BrokerName;
            Info.IsSwapFree = _account.IsSwapFree;
            Info.IsLimitedRisk = _account.IsLimitedRisk;
            Info.IsFakeSpreadBetting = _account.IsFakeSpreadBetting;
            Info.RegistrationDate = _account.TraderRegistrationTimestamp;
            Info.SetDepositAsset(new Asset(0, _account.DepositCurrency, _account.DepositCurrencyDigits));
            _account.Updated += OnAccountUpdated;
            OnAccountUpdated();
            IsReady = true;
        }

        private void OnAccountUpdated()
        {
            Info.SetBalance(_account?.Balance ?? 0, ++_balanceVersion);
        }
    }
}
