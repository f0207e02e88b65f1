/*
 * Status for an absent symbol: SymbolState is Absent and all four order checks from
 * EmptySymbolStatusBase return false.
 */
using Common.Domain.Traders;

namespace Common.Domain.Symbols.SymbolStatus
{
    public class AbsentSymbolStatus : EmptySymbolStatusBase
    {
        public AbsentSymbolStatus()
        {
            SymbolState = SymbolState.Absent;
        }
    }
}
