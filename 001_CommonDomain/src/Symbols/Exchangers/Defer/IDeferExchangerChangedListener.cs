/*
 * Callback that receives the exchanger whose rate changed, became available or stopped being
 * available.
 */
namespace Common.Domain.Symbols.Exchangers.Defer
{
    public interface IDeferExchangerChangedListener
    {
        void OnDeferExchangerChanged(IDeferExchanger deferExchanger);
    }
}
