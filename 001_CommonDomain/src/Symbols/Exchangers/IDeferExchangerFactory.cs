/*
 * Creates an exchanger between two assets in the context of the given trading account's
 * information.
 */
using Common.Domain.Account;
using Common.Domain.Symbols.Exchangers.Defer;

namespace Common.Domain.Symbols.Exchangers
{
    public interface IDeferExchangerFactory
    {
        IDeferExchanger CreateExchanger(IAsset fromAsset, IAsset toAsset, ITradingAccountInfo tradingAccountInfo);
    }
}
