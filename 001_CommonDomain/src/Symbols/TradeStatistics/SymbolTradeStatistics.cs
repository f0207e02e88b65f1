using System;
using System.Text.Json;

namespace Common.Domain.Symbols.TradeStatistics
{
    /// <summary>
    /// Figures of the closed deals of a symbol that the broker's server knows; profits in USD.
    /// </summary>
    public sealed class SymbolTradeStatistics
    {
        private SymbolTradeStatistics(JsonElement json)
        {
            Trades = json.GetProperty("trades").GetInt32();
            BuyTrades = json.GetProperty("buyTrades").GetInt32();
            SellTrades = json.GetProperty("sellTrades").GetInt32();
            WinningTrades = json.GetProperty("winningTrades").GetInt32();
            LosingTrades = json.GetProperty("losingTrades").GetInt32();
            NetProfit = json.GetProperty("netProfit").GetDecimal();
            JsonElement averageTrade = json.GetProperty("averageTrade");
            AverageTrade = averageTrade.ValueKind == JsonValueKind.Number ? averageTrade.GetDecimal() : (decimal?)null;
            JsonElement duration = json.GetProperty("averageDurationMinutes");
            AverageDuration = duration.ValueKind == JsonValueKind.Number ? TimeSpan.FromMinutes(duration.GetDouble()) : (TimeSpan?)null;
            Volume = json.GetProperty("volume").GetInt64();
        }

        public int Trades { get; }

        public int BuyTrades { get; }

        public int SellTrades { get; }

        public int WinningTrades { get; }

        public int LosingTrades { get; }

        public decimal NetProfit { get; }

        /// <summary>
        /// Null while there are no trades.
        /// </summary>
        public decimal? AverageTrade { get; }

        /// <summary>
        /// Null while there are no trades.
        /// </summary>
        public TimeSpan? AverageDuration { get; }

        public long Volume { get; }

        /// <summary>
        /// The statistics in the server's JSON.
        /// </summary>
        public static SymbolTradeStatistics FromJson(string json)
        {
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                return new SymbolTradeStatistics(document.RootElement);
            }
        }
    }
}
