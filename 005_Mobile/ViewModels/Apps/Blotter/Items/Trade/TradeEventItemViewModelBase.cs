using System.Globalization;
using Common.Domain.Account;
using Common.Domain.Blotter.Events;
using Common.Domain.CId.Account;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    /// <summary>
    /// An event of trading on one of the user's accounts: the account, symbol and size.
    /// </summary>
    public abstract class TradeEventItemViewModelBase : BlotterItemViewModelBase, ITradeEventItemViewModel
    {
        private readonly ICIdTraderAccount _account;

        protected TradeEventItemViewModelBase(IBlotterItem item, string title, ICIdTraderAccount account, string symbolName, IBlotterSize size)
            : base(item, title)
        {
            _account = account;
            SymbolName = symbolName;
            QuantityValueText = FormatSize(size);
        }

        public EnvironmentType EnvironmentType => _account?.IsLive == true ? EnvironmentType.Live : EnvironmentType.Demo;

        public string AccountText => _account?.TraderLogin.ToString();

        public abstract string MainMessageText { get; }

        public string SymbolName { get; }

        public string QuantityValueText { get; }

        protected static string FormatPrice(double? price)
        {
            return price?.ToString(CultureInfo.CurrentCulture) ?? "-";
        }

        private static string FormatSize(IBlotterSize size)
        {
            switch (size)
            {
                case ContractForDifferenceBlotterSize cfd:
                    return $"{cfd.Volume.ToString("0.##", CultureInfo.CurrentCulture)} {cfd.MeasurementUnits}";
                case SpreadBettingBlotterSize spreadBetting:
                    return spreadBetting.Stake.ToString("0.##", CultureInfo.CurrentCulture);
                default:
                    return "-";
            }
        }
    }
}
