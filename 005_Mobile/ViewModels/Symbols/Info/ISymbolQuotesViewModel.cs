using System.ComponentModel;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Symbols.Trend;

namespace Mobile.ViewModels.Symbols.Info
{
    /// <summary>
    /// The symbol's bid and ask with the way each last moved, and the spread between them.
    /// </summary>
    public interface ISymbolQuotesViewModel : INotifyPropertyChanged
    {
        Quote? Bid { get; }

        Quote? Ask { get; }

        TrendDirection BidDirection { get; }

        TrendDirection AskDirection { get; }

        string Spread { get; }

        string BidAskDescription { get; }
    }
}
