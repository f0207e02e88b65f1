using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Common.Domain.Autochartist;
using Common.Domain.Blotter.Events;
using Common.Domain.Blotter.Events.BrokerMessages;
using Common.Domain.CId.Account;
using Common.Domain.Copy;
using Common.Domain.Copy.Roi;
using Common.Domain.EconomicCalendar;
using Common.Domain.Symbols;
using Common.Domain.Traders;
using Common.Domain.Trading.Signals.Common;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Common.Domain.Blotter
{
    /// <summary>
    /// The feed's events as the server sends them, made into items once the broker's symbols are loaded: each symbol's
    /// Trading Central target and Autochartist pattern, the economic calendar's latest releases, the user's sign-ins and
    /// copyings started or stopped (on the account of the user's they copy into), and the broker's messages, which may
    /// name a symbol or propose an order on it. An event of a kind the app has no item for is left out.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(FeedEventItems))]
    public sealed class FeedEventItems
    {
        private readonly SymbolRepository _symbolRepository;

        public FeedEventItems(SymbolRepository symbolRepository)
        {
            _symbolRepository = symbolRepository;
        }

        public async Task<IReadOnlyList<IBlotterItem>> CreateAsync(JsonElement events, IReadOnlyCollection<ICIdTraderAccount> accounts)
        {
            await _symbolRepository.TryGetSymbolsAsync(PublicCancellationToken.None);
            return events.EnumerateArray().Select(e => Create(e, accounts)).Where(i => i != null).ToList();
        }

        /// <summary>A broker's message (its kind told by the symbol and side it names); the symbols should be loaded.</summary>
        public IBlotterItem BrokerMessage(long id, DateTime utcTime, string title, string html, string imageUrl, JsonElement message)
        {
            string topic = message.GetProperty("topic").GetString();
            string symbol = Text(message, "symbol");
            string tradeSide = Text(message, "tradeSide");
            if (tradeSide != null)
            {
                return new BrokerMessageCreateNewOrderItem(id, utcTime, title, html, imageUrl, topic, _symbolRepository.Find(symbol), Enum.Parse<TradeSide>(tradeSide));
            }

            return symbol != null
                ? new BrokerMessageAffectedSymbolNewsItem(id, utcTime, title, html, imageUrl, topic, symbol)
                : new BrokerMessageNewsItem(id, utcTime, title, html, imageUrl, topic);
        }

        private IBlotterItem Create(JsonElement e, IReadOnlyCollection<ICIdTraderAccount> accounts)
        {
            long id = e.GetProperty("id").GetInt64();
            DateTime time = e.GetProperty("utcTime").GetDateTime();
            switch (e.GetProperty("kind").GetString())
            {
                case "Target":
                    TradingCentralTarget target = TradingCentralTarget.Read(e);
                    return new TargetBlotterItem(id, time, target, _symbolRepository.Find(target.SymbolName));
                case "Autochartist":
                    var pattern = e.Deserialize<AutochartistPattern>(CopyTradingConnection.Options);
                    return new AutochartistBlotterItem(id, time, "Autochartist", _symbolRepository.Find(pattern.SymbolAlias), pattern);
                case "EconomicCalendar":
                    return new EconomicCalendarBlotterItem(id, time, EconomicEventInfo.Read(e));
                case "CtidLogin":
                    return new CtidLoginItem(id, time, Text(e, "application"), Text(e, "device"), Text(e, "city"), Text(e, "ipAddress"),
                        e.GetProperty("latitude").GetDouble(), e.GetProperty("longitude").GetDouble());
                case "CopyFollowingStarted":
                    return new CopyFollowingStartedBlotterItem(id, time, Investment(e, accounts));
                case "CopyFollowingStopped":
                    return new CopyFollowingStoppedBlotterItem(id, time, Investment(e, accounts));
                default:
                    return null;
            }
        }

        private static ICopyInvestmentEventInfo Investment(JsonElement e, IReadOnlyCollection<ICIdTraderAccount> accounts)
        {
            long accountId = e.GetProperty("accountId").GetInt64();
            Roi[] rois = e.GetProperty("rois").EnumerateArray()
                .Select(p => new Roi(p.GetProperty("dateTime").GetDateTime(), p.GetProperty("roi").GetDouble()))
                .ToArray();
            ICIdTraderAccount account = accounts.FirstOrDefault(a => a.CtidTraderAccountId == accountId);
            return new CopyInvestmentEventInfo(e.GetProperty("followerId").GetInt64(), account, Text(e, "strategyProviderName"), rois,
                e.GetProperty("allTimeRoi").GetDecimal() / 100, e.GetProperty("amount").GetDecimal(), Text(e, "depositCurrency"), account?.DepositCurrencyDigits);
        }

        private static string Text(JsonElement e, string name)
        {
            return e.TryGetProperty(name, out JsonElement value) && value.ValueKind == JsonValueKind.String ? value.GetString() : null;
        }
    }
}
