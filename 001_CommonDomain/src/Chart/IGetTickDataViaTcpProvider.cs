/*
 * Loads ticks for a symbol and quote type, either over a date range or at one date. Its events
 * pass the provider itself, plus the ticks on success.
 */
using Common.Domain.Symbols;
using Common.Domain.TickData;
using System;

namespace Common.Domain.Chart
{
    public interface IGetTickDataViaTcpProvider
    {
        event Action<IGetTickDataViaTcpProvider, ITickData[]> Loaded;

        event Action<IGetTickDataViaTcpProvider> LoadingError;

        void GetTickData(DateTime startDateTime, DateTime endDateTime, ISymbol symbol, QuoteType quoteType);

        void StopLoading();

        void GetTickData(DateTime dateTime, ISymbol symbol, QuoteType quoteType);
    }
}
