using System;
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
    }
}
