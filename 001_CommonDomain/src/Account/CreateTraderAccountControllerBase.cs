/*
 * Sends one CreateAccount request built from the parameters and turns the server's answer into
 * events. On success the reply is deserialized into a CIdTraderAccount and used in a fixed order:
 * first the account-created event source, then analytics, then Succeeded. Any failure, a cancel or
 * a refused request raises Failed with an error kind, and nothing else. Only the latest attempt
 * can be cancelled, because each call replaces the stored cancellation source.
 */
using System;
using System.Text.Json;
using System.Threading;
using Common.Domain.Account.Events;
using Common.Domain.Account.Params;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events.Account;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Account;
using Common.Domain.Connection.Tasks;
using Common.Domain.Copy;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Account
{
    /// <summary>
    /// Opens a trading account on the server with the parameters of the new account: currency, leverage, hedging or
    /// netting, swap-free. Each attempt raises Started, then Succeeded (and the account-created event) or Failed; ready
    /// while the user is signed in.
    /// </summary>
    public abstract class CreateTraderAccountControllerBase : ReadyStatusWrapper, ICreateAccountController
    {
        private readonly CopyTradingConnection _connection;
        private readonly IAccountCreatedEventSource _accountCreatedEventSource;
        private readonly IAnalyticService _analyticService;
        /// <summary>
        /// The source of the most recent attempt; a new Create replaces it, so Cancel reaches only
        /// that attempt.
        /// </summary>
        private CancellationTokenSource _cancellation;

        protected CreateTraderAccountControllerBase(CopyTradingConnection connection, IAccountCreatedEventSource accountCreatedEventSource,
            IAnalyticService analyticService)
            : base(connection)
        {
            _connection = connection;
            _accountCreatedEventSource = accountCreatedEventSource;
            _analyticService = analyticService;
        }

        public event Action Started;

        public event Action<CreateAccountError> Failed;

        public event Action<AccountCreatedArgs> Succeeded;

        /// <summary>Stops waiting for the attempt under way, which then fails.</summary>
        public void Cancel()
        {
            _cancellation?.Cancel();
        }

        /// <summary>
        /// Callers get no task back and learn the result only from the events; the method returns
        /// at its first await.
        /// </summary>
        protected async void Create(CreateAccountParameters parameters, bool isLive, decimal deposit, AccountCreationReason reason)
        {
            var cancellation = new CancellationTokenSource();
            _cancellation = cancellation;
            Started?.Invoke();
            RequestResult<JsonElement> result;
            try
            {
                // Leverage is cast to int, which truncates: 100.5 is sent as 100. Every
                // arrangement other than Netting is sent as Hedged.
                result = await _connection.SendAsync("CreateAccount", new
                {
                    isLive,
                    depositCurrency = parameters.Currency,
                    leverage = (int)parameters.Leverage,
                    balance = deposit,
                    accountType = parameters.AccountArrangementType == AccountArrangementType.Netting ? "Netted" : "Hedged",
                    isSwapFree = parameters.IsSwapFree,
                    brokerName = parameters.BrokerName
                }, new PublicCancellationToken(cancellation.Token));
            }
            catch (OperationCanceledException)
            {
                // A cancel that surfaces as an exception is reported as Other.
                Failed?.Invoke(CreateAccountError.Other);
                return;
            }

            // A cancel that arrives after the server has answered still counts as failure, so a
            // cancelled attempt never reports success. In that case there is no error code, and
            // the kind is Other.
            if (!result.Succeed || cancellation.IsCancellationRequested)
            {
                Failed?.Invoke(result.Error?.ErrorCode == "InvalidCurrency" ? CreateAccountError.DepositCurrencyInvalid : CreateAccountError.Other);
                return;
            }

            var account = result.Response.Deserialize<CIdTraderAccount>(CopyTradingConnection.Options);
            // The account-created event goes out before Succeeded, so its listeners already know
            // the account when the caller hears of it.
            _accountCreatedEventSource.Raise(new AccountCreatedEventArgs(account));
            // Analytics name the account by TraderId, falling back to CtidTraderAccountId when
            // TraderId is null.
            _analyticService.Track(new AccountCreatedAnalyticEvent(account.TraderId ?? account.CtidTraderAccountId, isLive, reason));
            Succeeded?.Invoke(new AccountCreatedArgs(account, reason));
        }
    }
}
