using Common.Domain.Traders;

namespace Common.Domain.Symbols.SymbolStatus
{
    /// <summary>
    /// What may be done with a symbol now; each status answers for the order actions.
    /// </summary>
    public abstract class SymbolStatusBase
    {
        public SymbolState SymbolState { get; protected set; }

        public abstract bool IsMarketOrderCreationAllowed(TradeSide tradeSide);

        public abstract bool IsMarketOrderReverseAllowed(TradeSide tradeSide);

        public abstract bool IsMarketOrderModificationAllowed(TradeSide tradeSide);

        public abstract bool IsPendingOrderCreationAllowed(TradeSide tradeSide);
    }
}
