using System;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading;
using Core.Container.Attributes;

namespace Common.Domain.Account
{
    /// <summary>
    /// The current account's figures from its balance and the trading service's open positions, priced by the
    /// symbols' quotes and given in the deposit currency: equity is the balance plus the positions' P&amp;L (no
    /// commissions or swaps are charged, so net and gross P&amp;L agree), used margin is each position's entry value
    /// over the account's leverage. An amount in another currency is converted by the quotes of the symbol that pairs it
    /// with the deposit currency; positions whose amounts cannot be converted yet count as nothing.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IAccountCalculatedInfoProvider))]
    public sealed class AccountCalculatedInfoProvider : IAccountCalculatedInfoProvider
    {
        private readonly ITradingAccountInfoRepository _accountRepository;
        private readonly ITradingService _tradingService;
        private readonly ISymbolQuoteSource _quoteSource;
        private ITradingAccountInfo _subscribedAccount;

        public AccountCalculatedInfoProvider(ITradingAccountInfoRepository accountRepository, ITradingService tradingService,
                                             ISymbolQuoteSource quoteSource)
        {
            _accountRepository = accountRepository;
            _tradingService = tradingService;
            _quoteSource = quoteSource;
            _accountRepository.IsReadyChanged += OnAccountChanged;
            _tradingService.Changed += Recalculate;
            _quoteSource.QuotesChanged += OnQuotesChanged;
            OnAccountChanged();
        }

        public event Action Updated;

        public decimal Equity { get; private set; }

        public decimal MarginUsed { get; private set; }

        public decimal FreeMargin => Equity - MarginUsed;

        public decimal ActiveBonus { get; private set; }

        public decimal? MarginLevel => MarginUsed == 0m ? (decimal?)null : Equity / MarginUsed * 100m;

        public decimal NetProfit => GrossProfit;

        public decimal GrossProfit { get; private set; }

        public decimal CashEquity => Equity - ActiveBonus;

        public decimal AvailableForWithdrawal => Math.Max(0m, Math.Min(Balance - ActiveBonus, FreeMargin));

        private decimal Balance { get; set; }

        private ITradingAccountInfo Account => _accountRepository.IsReady ? _accountRepository.TradingAccountInfo : null;

        private void OnAccountChanged()
        {
            if (_subscribedAccount != null)
            {
                _subscribedAccount.Updated -= Recalculate;
            }

            _subscribedAccount = Account;
            if (_subscribedAccount != null)
            {
                _subscribedAccount.Updated += Recalculate;
            }

            Recalculate();
        }

        private void OnQuotesChanged(string symbolName)
        {
            if (_tradingService.Positions.Count > 0)
            {
                Recalculate();
            }
        }

        private void Recalculate()
        {
            ITradingAccountInfo account = Account;
#pragma warning disable 618
            string currency = account?.GetDepositAssetOrNull()?.Name;
#pragma warning restore 618
            decimal profit = 0m;
            decimal margin = 0m;
            if (account != null)
            {
                (profit, margin) = _quoteSource.ProfitAndMargin(_tradingService.Positions, account.Leverage, currency);
            }

            Balance = account?.Balance ?? 0m;
            ActiveBonus = (account?.BonusFromBroker ?? 0m) + (account?.BonusFromPartner ?? 0m);
            GrossProfit = Math.Round(profit, 2);
            MarginUsed = Math.Round(margin, 2);
            Equity = Balance + GrossProfit;
            Updated?.Invoke();
        }
    }
}
