using System.ComponentModel;

namespace Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics
{
    /// <summary>
    /// One trade statistic of a symbol (its name and the value over all trades).
    /// </summary>
    public interface IServerTradeStatisticItemViewModel : INotifyPropertyChanged
    {
        string Name { get; }

        string All { get; }
    }
}
