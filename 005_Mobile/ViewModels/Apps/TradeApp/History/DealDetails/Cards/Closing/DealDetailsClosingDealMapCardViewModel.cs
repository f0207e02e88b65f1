/*
 * Presents a closed deal as a shareable card. Broker and currency come from the current linked
 * account once, in the constructor, while the deal's figures are formatted on each read. The chart
 * view model is created here and starts loading its bars at once.
 */
using System;
using System.Globalization;
using Common.Domain.Application.Configuration;
using Common.Domain.Broker;
using Common.Domain.CId.Account;
using Common.Domain.CId.EmailAlerts;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading;
using Common.Domain.TrendBars;
using Common.Domain.User;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Accounts.Selector;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
    /// <summary>
    /// A closing deal as the card to look at and share: its result in the account's currency and in pips, how long
    /// the position was open, its size and a chart of its fills. The account's deals carry no fees.
    /// </summary>
    [Export(InstanceKind.MultiInstance, typeof(IDealDetailsClosingDealMapCardViewModel))]
    public sealed class DealDetailsClosingDealMapCardViewModel : ViewModelBase, IDealDetailsClosingDealMapCardViewModel
    {
        private readonly TradeDeal _deal;
        private readonly string _currency;
        private readonly IAssetClassSettingsService _assetClassSettings;

        public DealDetailsClosingDealMapCardViewModel(TradeDeal deal, ITrendBarSource trendBarSource, IUIThreadDispatcher uiThreadDispatcher,
            IUserTimeOffsetService userTimeOffsetService, ICurrentLinkedAccountProvider accountProvider, IBrokerLogoRepository logoRepository,
            IBuildConfiguration buildConfiguration, IAssetClassSettingsService assetClassSettings)
        {
            _deal = deal;
            _assetClassSettings = assetClassSettings;
            ICIdTraderAccount account = accountProvider.CurrentLinkedAccount.Value;
            // Without a linked account the currency is empty and the broker name comes from the
            // build configuration.
            _currency = account?.DepositCurrency ?? string.Empty;
            string brokerName = account?.BrokerName ?? buildConfiguration.OriginalBrokerName;
            // Prefers the account's broker title, falling back to the broker name for both the
            // text and the logo.
            BrokerTitleViewModel = new BrokerTitleViewModel(account?.BrokerTitle ?? brokerName,
                new BrokerLogoViewModel(logoRepository, buildConfiguration, brokerName, account?.BrokerTitle ?? brokerName));
            DeeplinkToShare = $"https://{buildConfiguration.DeeplinkHost}";
            ChartViewModel = new ClosingDealChartViewModel(deal, trendBarSource, uiThreadDispatcher, userTimeOffsetService);
        }

        public string SymbolName => _deal.Symbol.Name;

        public string SymbolDescription => _deal.Symbol.Description;

        public TradeSide TradeSide => _deal.TradeSide;

        public string TradingDirection => _deal.TradeSide == TradeSide.Buy ? MobileStrings.Buy : MobileStrings.Sell;

        public string NetPnl => _deal.NetProfit.ToString("#,0.00", CultureInfo.CurrentCulture);

        public string NetPnlCurrency => _currency;

        /// <summary>
        /// Zero counts as positive here, while the chart's DealHasProfit needs a profit above zero.
        /// </summary>
        public bool IsNetPnlPositive => _deal.NetProfit >= 0;

        public string Pips => PipsMoved.ToString("0.0", CultureInfo.CurrentCulture);

        public bool IsPipsPositive => PipsMoved >= 0;

        public string Duration
        {
            get
            {
                TimeSpan duration = _deal.CloseTimeUtc - _deal.OpenTimeUtc;
                // Days appear only from one day up. One day, 2 h, 3 min and 4 s shows
                // "1.02:03:04", and 45 minutes shows "00:45:00".
                return duration.ToString(duration.TotalDays >= 1 ? @"d\.hh\:mm\:ss" : @"hh\:mm\:ss", CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Always zero, in the account's currency.
        /// </summary>
        public string Fees => 0m.ToString("#,0.00", CultureInfo.CurrentCulture);

        public string FeesCurrency => _currency;

        /// <summary>
        /// The deal's volume as converted by the asset class settings for display, with up to two
        /// decimals.
        /// </summary>
        public string Volume => _assetClassSettings.ToShownVolume(_deal.Symbol, _deal.Volume).ToString("#,0.##", CultureInfo.CurrentCulture);

        public string VolumeDisplayName => MobileStrings.Volume;

        /// <summary>
        /// Matches the conversion above: lots when the settings say so, otherwise units.
        /// </summary>
        public string VolumeUnit => _assetClassSettings.IsInLots(_deal.Symbol) ? "Lots" : "Units";

        public string DeeplinkToShare { get; }

        public IBrokerTitleViewModel BrokerTitleViewModel { get; }

        public IClosingDealChartViewModel ChartViewModel { get; }

        /// <summary>
        /// How far the price went the deal's way, in pips.
        /// </summary>
        private decimal PipsMoved
        {
            get
            {
                // The move is signed by side, divided by the pip size and rounded to one decimal,
                // midpoint to even. A buy from 1.1000 to 1.1025 with a pip of 0.0001 gives 25.0,
                // and a sell over the same prices gives -25.0.
                decimal pipSize = _deal.Symbol.GetDigitsInfo().PipSize;
                decimal moved = _deal.TradeSide == TradeSide.Buy ? _deal.ClosePrice - _deal.EntryPrice : _deal.EntryPrice - _deal.ClosePrice;
                return Math.Round(moved / pipSize, 1);
            }
        }
    }
}
