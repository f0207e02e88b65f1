/*
 * Formats the account balance and calculated figures for the balance page. Each amount goes
 * through the virtual Convert and CurrencyName, so a subclass can show the figures in another
 * currency. Any change of the figures raises a change for all properties at once. Signs come from
 * the converted amount, so a value that cannot be converted counts as zero.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Trading.Positions;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// Balance from the account; equity, net and gross profit from the calculated figures, all in
    /// the deposit currency.
    /// </summary>
    [Export(typeof(IBalancePageViewModel), InstanceKind.MultiInstance)]
    public class BalancePageViewModel : ViewModelBase, IBalancePageViewModel, IDisposable
    {
        private readonly CurrentAccountFigures _figures;

        public BalancePageViewModel(
            ITradingAccountInfoRepository accountRepository = null,
            IAccountCalculatedInfoProvider calculatedInfoProvider = null)
        {
            // Each page owns its own figures object and therefore its own subscriptions, which
            // Dispose releases.
            _figures = new CurrentAccountFigures(accountRepository, calculatedInfoProvider);
            _figures.Changed += OnFiguresChanged;
        }

        public string Balance => Format(_figures.Account?.Balance);

        public string Equity => Format(_figures.Calculated?.Equity);

        public string NetProfit => Format(_figures.Calculated?.NetProfit);

        public ProfitSign NetProfitSign => CurrentAccountFigures.SignOf(Convert(_figures.Calculated?.NetProfit));

        public string GrossProfit => Format(_figures.Calculated?.GrossProfit);

        public ProfitSign GrossProfitSign => CurrentAccountFigures.SignOf(Convert(_figures.Calculated?.GrossProfit));

        protected CurrentAccountFigures Figures => _figures;

        /// <summary>The currency the texts are in.</summary>
        protected virtual string CurrencyName => _figures.CurrencyName;

        public virtual void Dispose()
        {
            _figures.Changed -= OnFiguresChanged;
            _figures.Dispose();
        }

        /// <summary>The amount in <see cref="CurrencyName"/>; null when it cannot be given.</summary>
        protected virtual decimal? Convert(decimal? amountInDepositCurrency)
        {
            return amountInDepositCurrency;
        }

        protected void OnFiguresChanged()
        {
            // An empty property name tells bindings that every property may have changed, so one
            // event refreshes all texts and signs.
            RaisePropertyChanged(string.Empty);
        }

        private string Format(decimal? amountInDepositCurrency)
        {
            // For example, 1234.5 with currency EUR in an en-US culture gives "1,234.50 EUR".
            return CurrentAccountFigures.FormatMoney(Convert(amountInDepositCurrency), CurrencyName);
        }
    }
}
