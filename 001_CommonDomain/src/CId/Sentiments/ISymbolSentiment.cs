/*
 * Holds the buy and sell percentages for one symbol, with flags for whether data is present and
 * whether it is obsolete, and an Updated event.
 */
using System;

namespace Common.Domain.CId.Sentiments
{
    public interface ISymbolSentiment
    {
        bool HasData { get; }
        decimal SellPercentage { get; }
        decimal BuyPercentage { get; }
        bool IsObsolete { get; }

        event Action Updated;
    }
}
