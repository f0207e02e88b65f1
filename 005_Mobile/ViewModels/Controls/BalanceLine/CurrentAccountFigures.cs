/*
 * Tracks the trading account and its calculated figures for the balance-line pages. It raises
 * Changed on anything that may alter them: the repository becoming ready or not ready, the
 * calculated figures updating, or the current account updating. On a ready or not-ready event it
 * moves its Updated subscription to whichever account is current at that moment. It also holds the
 * shared money and sign formatting. Either service may be null, in which case the matching values
 * read as absent.
 */
using System;
using System.Globalization;
using Common.Domain.Account;
using Common.Domain.Trading.Positions;

namespace Mobile.ViewModels.Controls.BalanceLine
{
    /// <summary>
    /// The current account and the figures calculated for it, read afresh on every
    /// <see cref="Changed"/>; without an account (or without calculated figures) the texts are "-".
    /// </summary>
    public sealed class CurrentAccountFigures : IDisposable
    {
        public const string NoValue = "-";

        private readonly ITradingAccountInfoRepository _accountRepository;
        private readonly IAccountCalculatedInfoProvider _calculatedInfoProvider;
        private ITradingAccountInfo _subscribedAccount;

        public CurrentAccountFigures(ITradingAccountInfoRepository accountRepository, IAccountCalculatedInfoProvider calculatedInfoProvider)
        {
            _accountRepository = accountRepository;
            _calculatedInfoProvider = calculatedInfoProvider;
            if (_accountRepository != null)
            {
                _accountRepository.Ready += OnAccountReplaced;
                _accountRepository.NotReady += OnAccountReplaced;
            }

            if (_calculatedInfoProvider != null)
            {
                _calculatedInfoProvider.Updated += RaiseChanged;
            }

            SubscribeToAccount();
        }

        public event Action Changed;

        /// <summary>Null while the repository is not ready (no account yet, or one being switched to).</summary>
        public ITradingAccountInfo Account => _accountRepository?.IsReady == true ? _accountRepository.TradingAccountInfo : null;

        /// <summary>
        /// Calculated figures are hidden while there is no account, so nothing shows while the
        /// repository is not ready.
        /// </summary>
        public IAccountCalculatedInfoProvider Calculated => Account == null ? null : _calculatedInfoProvider;

        /// <summary>The deposit currency's name, empty while unknown.</summary>
        public string CurrencyName
        {
            get
            {
#pragma warning disable 618
                // This call uses an obsolete member, so warning 618 is suppressed around it. No
                // account or no deposit asset gives the empty string.
                return Account?.GetDepositAssetOrNull()?.Name ?? string.Empty;
#pragma warning restore 618
            }
        }

        public static string FormatMoney(decimal? value, string currencyName)
        {
            if (value == null)
            {
                return NoValue;
            }

            // "N2" gives group separators and two decimals in the current culture; for example,
            // 1234.567 gives "1,234.57" in en-US.
            var text = value.Value.ToString("N2", CultureInfo.CurrentCulture);
            return string.IsNullOrEmpty(currencyName) ? text : text + " " + currencyName;
        }

        public static ProfitSign SignOf(decimal? value)
        {
            // Null and zero both give Zero, so a missing figure never shows as a gain or a loss.
            if (value == null || value.Value == 0m)
            {
                return ProfitSign.Zero;
            }

            return value.Value > 0m ? ProfitSign.Positive : ProfitSign.Negative;
        }

        public void Dispose()
        {
            if (_accountRepository != null)
            {
                _accountRepository.Ready -= OnAccountReplaced;
                _accountRepository.NotReady -= OnAccountReplaced;
            }

            if (_calculatedInfoProvider != null)
            {
                _calculatedInfoProvider.Updated -= RaiseChanged;
            }

            if (_subscribedAccount != null)
            {
                _subscribedAccount.Updated -= RaiseChanged;
                _subscribedAccount = null;
            }
        }

        /// <summary>
        /// Subscribing before raising means handlers that read Account see the new account, and its
        /// later updates are heard.
        /// </summary>
        private void OnAccountReplaced()
        {
            SubscribeToAccount();
            RaiseChanged();
        }

        private void SubscribeToAccount()
        {
            var account = Account;
            // The reference check skips the same account object when it is reported again, so its
            // handler is never added twice.
            if (ReferenceEquals(account, _subscribedAccount))
            {
                return;
            }

            if (_subscribedAccount != null)
            {
                _subscribedAccount.Updated -= RaiseChanged;
            }

            _subscribedAccount = account;
            if (_subscribedAccount != null)
            {
                _subscribedAccount.Updated += RaiseChanged;
            }
        }

        private void RaiseChanged()
        {
            Changed?.Invoke();
        }
    }
}
