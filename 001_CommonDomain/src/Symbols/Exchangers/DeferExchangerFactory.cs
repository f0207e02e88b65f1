using Common.Domain.Account;
using Common.Domain.Symbols.Exchangers.Defer;
using Common.Domain.Symbols.Quotes;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.Exchangers
{
    /// <summary>
    /// Makes exchangers between two assets at the rate of the server's quotes, the same for every account.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IDeferExchangerFactory))]
    public sealed class DeferExchangerFactory : IDeferExchangerFactory
    {
        private readonly ISymbolQuoteSource _quoteSource;

        public DeferExchangerFactory(ISymbolQuoteSource quoteSource)
        {
            _quoteSource = quoteSource;
        }

        public IDeferExchanger CreateExchanger(IAsset fromAsset, IAsset toAsset, ITradingAccountInfo tradingAccountInfo)
        {
            return new DeferExchanger(_quoteSource, fromAsset, toAsset);
        }
    }
}
