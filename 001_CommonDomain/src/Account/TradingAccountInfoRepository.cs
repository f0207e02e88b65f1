using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Common.Domain.Symbols;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Account
{
    /// <summary>
    /// The trading details of the current linked account (login, balance, deposit currency, leverage, stop-out level, kind,
    /// broker). On a
    /// switch it turns not ready, takes the new account's details and turns ready again; balance changes
    /// of the account are passed on while it is current. The signed-in user's partner status and e-mailed statements switch
    /// are read from the server when the user signs in, and the switch again when the user sets it.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ITradingAccountInfoRepository))]
    public sealed class TradingAccountInfoRepository : ReadyStatusProviderBase, ITradingAccountInfoRepository
    {
        private readonly ICurrentLinkedAccountProvider _currentAccountProvider;
        private readonly CopyTradingConnection _connection;
        private ICIdTraderAccount _account;
        private long _balanceVersion;

        public TradingAccountInfoRepository(ICurrentLinkedAccountProvider currentAccountProvider, CopyTradingConnection connection,
            EmailStatementAlertService emailStatementAlertService)
        {
            _currentAccountProvider = currentAccountProvider;
            _currentAccountProvider.CurrentLinkedAccount.Invalidated += OnCurrentAccountChanged;
            _connection = connection;
            _connection.Ready += () => _ = LoadUserStatusAsync();
            _connection.NotReady += () => Info.IsPartner = false;
            emailStatementAlertService.Modified += value => Info.AreStatementsSendByEmail = value;
            OnCurrentAccountChanged();
            if (_connection.IsReady)
            {
                _ = LoadUserStatusAsync();
            }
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

        /// <summary>The server's partner status "Partner" makes the user a partner; "Requested" (being reviewed) and "None" do not.</summary>
        private async Task LoadUserStatusAsync()
        {
            RequestResult<JsonElement> partner = await _connection.SendAsync("GetPartnerStatus", null, PublicCancellationToken.None);
            if (partner.Succeed)
            {
                Info.IsPartner = partner.Response.GetProperty("status").GetString() == "Partner";
            }

            RequestResult<JsonElement> statements = await _connection.SendAsync("GetEmailStatements", null, PublicCancellationToken.None);
            if (statements.Succeed)
            {
                Info.AreStatementsSendByEmail = statements.Response.GetProperty("enabled").GetBoolean();
            }
        }

        private void OnAccountUpdated()
        {
            Info.SetBalance(_account?.Balance ?? 0, ++_balanceVersion);
        }
    }
}
