/*
 * Base for symbol statuses that forbid trading. Market order creation, reverse and modification
 * and pending order creation all return false whatever the trade side; a subclass such as
 * AbsentSymbolStatus only sets SymbolState.
 */
using Common.Domain.Traders;

namespace Common.Domain.Symbols.SymbolStatus
{
    public abstract class EmptySymbolStatusBase : SymbolStatusBase
    {
        public override bool IsMarketOrderCreationAllowed(TradeSide tradeSide)
        {
            return false;
        }

        public override bool IsMarketOrderReverseAllowed(TradeSide tradeSide)
        {
            return false;
        }

        public override bool IsMarketOrderModificationAllowed(TradeSide tradeSide)
        {
            return false;
        }

        public override bool IsPendingOrderCreationAllowed(TradeSide tradeSide)
        {
            return false;
        }
    }
}
