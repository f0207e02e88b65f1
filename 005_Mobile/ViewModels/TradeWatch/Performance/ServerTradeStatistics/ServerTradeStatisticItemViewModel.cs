/*
 * Immutable statistic row: a name and the text shown under All, both passed in already formatted
 * by the caller.
 */
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics
{
    public sealed class ServerTradeStatisticItemViewModel : ViewModelBase, IServerTradeStatisticItemViewModel
    {
        public ServerTradeStatisticItemViewModel(string name, string all)
        {
            Name = name;
            All = all;
        }

        public string Name { get; }

        public string All { get; }
    }
}
