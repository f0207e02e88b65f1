using System;
using Common.Domain.Traders;

namespace Common.Domain.Trading.Signals.Common
{
    /// <summary>
    /// A Trading Central price target for a symbol.
    /// </summary>
    public interface ITradingCentralTarget
    {
        string SymbolName { get; }

        TradeSide TradeSide { get; }

        double TargetPrice { get; }

        double PivotPrice { get; }

        DateTime CreatedAt { get; }
    }
}
