using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    /// <summary>
    /// The position being modified: its entry price, the price it would close at now, its net
    /// profit and its margin.
    /// </summary>
    public interface IModifiedPositionViewModel : INotifyPropertyChanged
    {
        string EntryPrice { get; }

        string EstimatedClosePrice { get; }

        decimal? NetProfit { get; }

        string NetProfitText { get; }

        string MarginText { get; }
    }
}
