/*
 * Holds a Trading Central target as an immutable object and builds it from the server's JSON
 * through Read, which TradingCentralTargetSource calls on a successful reply.
 */
using System;
using System.Text.Json;
using Common.Domain.Traders;

namespace Common.Domain.Trading.Signals.Common
{
    /// <summary>
    /// A Trading Central target as the server sends it.
    /// </summary>
    public sealed class TradingCentralTarget : ITradingCentralTarget
    {
        public TradingCentralTarget(string symbolName, TradeSide tradeSide, double targetPrice, double pivotPrice, DateTime createdAt)
        {
            SymbolName = symbolName;
            TradeSide = tradeSide;
            TargetPrice = targetPrice;
            PivotPrice = pivotPrice;
            CreatedAt = createdAt;
        }

        public string SymbolName { get; }

        public TradeSide TradeSide { get; }

        public double TargetPrice { get; }

        public double PivotPrice { get; }

        public DateTime CreatedAt { get; }

        /// <summary>The target as the server writes it.</summary>
        public static TradingCentralTarget Read(JsonElement target)
        {
            // Every property is required. A missing one throws KeyNotFoundException, and a value
            // of the wrong JSON kind throws InvalidOperationException. tradeSide must parse as a
            // TradeSide, such as "Buy"; Enum.Parse matches case-sensitively. createdAt is read as
            // Unix milliseconds and turned into a UTC DateTime.
            return new TradingCentralTarget(target.GetProperty("symbolName").GetString(), Enum.Parse<TradeSide>(target.GetProperty("tradeSide").GetString()),
                                            target.GetProperty("targetPrice").GetDouble(), target.GetProperty("pivotPrice").GetDouble(),
                                            DateTimeOffset.FromUnixTimeMilliseconds(target.GetProperty("createdAt").GetInt64()).UtcDateTime);
        }
    }
}
