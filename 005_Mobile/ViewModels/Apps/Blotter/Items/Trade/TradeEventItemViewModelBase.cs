/*
 * Holds what every trade event row shares: the account, the symbol, the formatted size and a cache
 * of prices formatted with the symbol's digits. The constructor starts formatting all given prices
 * in the background and returns at once. Until that finishes, FormatPrice shows plain culture
 * text. After it finishes, one change notification for every property makes bindings re-read the
 * texts. Subclasses pass the prices they will later show through FormatPrice.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Account;
using Common.Domain.Blotter;
using Common.Domain.Blotter.Events;
using Common.Domain.CId.Account;
using Core.Framework.Extension.Cancellation;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    /// <summary>
    /// An event of trading on one of the user's accounts: the account, symbol and size; its prices are written with the
    /// symbol's digits once the formatter has them.
    /// </summary>
    public abstract class TradeEventItemViewModelBase : BlotterItemViewModelBase, ITradeEventItemViewModel
    {
        private readonly ICIdTraderAccount _account;
        /// <summary>
        /// Formatted price texts keyed by the raw price. They are written once by FormatPricesAsync
        /// and read by FormatPrice, always under a lock on this dictionary.
        /// </summary>
        private readonly Dictionary<double, string> _prices = new Dictionary<double, string>();

        protected TradeEventItemViewModelBase(IBlotterItem item, string title, ICIdTraderAccount account, string symbolName, IBlotterSize size,
            IBlotterSymbolValueFormatterService formatter, params double?[] prices)
            : base(item, title)
        {
            _account = account;
            SymbolName = symbolName;
            QuantityValueText = FormatSize(size);
            // Nulls are dropped and duplicates removed, so each distinct price is formatted once.
            // For example, a take profit and a stop loss of 1.5 give one formatter call. The task
            // is not awaited, so the constructor does not block on the formatter.
            _ = FormatPricesAsync(formatter, prices.Where(p => p.HasValue).Select(p => p.Value).Distinct().ToArray());
        }

        /// <summary>
        /// A missing account counts as Demo.
        /// </summary>
        public EnvironmentType EnvironmentType => _account?.IsLive == true ? EnvironmentType.Live : EnvironmentType.Demo;

        /// <summary>
        /// Without an account this is null rather than a placeholder.
        /// </summary>
        public string AccountText => _account?.TraderLogin.ToString();

        public abstract string MainMessageText { get; }

        public string SymbolName { get; }

        public string QuantityValueText { get; }

        protected string FormatPrice(double? price)
        {
            lock (_prices)
            {
                // The cached text is used when present. Otherwise the plain current-culture number
                // is used, so 1.23 may read "1,23" under some cultures. A null price reads "-".
                return price.HasValue && _prices.TryGetValue(price.Value, out string text) ? text : price?.ToString(CultureInfo.CurrentCulture) ?? "-";
            }
        }

        private async Task FormatPricesAsync(IBlotterSymbolValueFormatterService formatter, double[] prices)
        {
            // All formatter calls run together. WhenAll keeps input order, so texts[i] belongs to
            // prices[i].
            string[] texts = await Task.WhenAll(prices.Select(p => formatter.Format(SymbolName, p, PublicCancellationToken.None)));
            lock (_prices)
            {
                for (int i = 0; i < prices.Length; i++)
                {
                    _prices[prices[i]] = texts[i];
                }
            }

            // An empty property name tells bindings that every property changed, so
            // MainMessageText, TakeProfit and the other price texts are read again.
            RaisePropertyChanged(string.Empty);
        }

        private static string FormatSize(IBlotterSize size)
        {
            switch (size)
            {
                case ContractForDifferenceBlotterSize cfd:
                    // For example, a volume of 12345.678 shows as "12,345.68" under a culture that
                    // uses commas for grouping, followed by the units.
                    return $"{cfd.Volume.ToString("#,0.##", CultureInfo.CurrentCulture)} {cfd.MeasurementUnits}";
                case SpreadBettingBlotterSize spreadBetting:
                    // Stakes have no thousands grouping and no units, and show at most two
                    // decimals.
                    return spreadBetting.Stake.ToString("0.##", CultureInfo.CurrentCulture);
                default:
                    // Any other size kind, or null, shows "-".
                    return "-";
            }
        }
    }
}
