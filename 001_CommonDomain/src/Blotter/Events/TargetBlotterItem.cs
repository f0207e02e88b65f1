/*
 * Immutable feed item that pairs a Trading Central target with its symbol; both references are
 * kept as given, and the base gets the Target type and a fixed name string.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Trading.Signals.Common;

namespace Common.Domain.Blotter.Events
{
    /// <summary>
    /// A Trading Central target of a symbol in the feed.
    /// </summary>
    public class TargetBlotterItem : BlotterItemBase, ITargetBlotterItem
    {
        public TargetBlotterItem(long id, DateTime utcItemTime, ITradingCentralTarget tradingCentralTarget, ISymbol symbolModel)
            : base(id, BlotterItemType.Target, utcItemTime, "Target")
        {
            TradingCentralTarget = tradingCentralTarget;
            SymbolModel = symbolModel;
        }

        public ITradingCentralTarget TradingCentralTarget { get; }

        public ISymbol SymbolModel { get; }
    }
}
