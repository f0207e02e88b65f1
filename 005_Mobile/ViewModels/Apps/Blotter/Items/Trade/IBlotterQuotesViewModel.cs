using System.ComponentModel;
using Common.Domain.Symbols.Quotes;

namespace Mobile.ViewModels.Apps.Blotter.Items.Trade
{
    /// <summary>
    /// The current prices of the symbol a feed item offers to trade.
    /// </summary>
    public interface IBlotterQuotesViewModel : INotifyPropertyChanged
    {
        Quote? Bid { get; }

        Quote? Ask { get; }
    }
}
