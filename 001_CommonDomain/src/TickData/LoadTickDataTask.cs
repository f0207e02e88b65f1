using System;
using Common.Domain.Symbols;

namespace Common.Domain.TickData
{
    /// <summary>
    /// Ticks of one side of a symbol between two moments.
    /// </summary>
    public sealed class LoadTickDataTask
    {
        public LoadTickDataTask(string symbolName, QuoteType quoteType, DateTime from, DateTime to)
        {
            SymbolName = symbolName;
            QuoteType = quoteType;
            From = from;
            To = to;
        }

        public string SymbolName { get; }

        public QuoteType QuoteType { get; }

        public DateTime From { get; }

        public DateTime To { get; }
    }
}
