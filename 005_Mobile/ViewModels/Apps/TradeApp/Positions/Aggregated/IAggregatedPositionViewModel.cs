using System.ComponentModel;
using Common.Domain.Traders;
using Common.Domain.Trading.Positions;
using Mobile.ViewModels.Chart;
using MvvmCross.Platform.Core;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated
{
    /// <summary>
    /// The positions of one symbol summed into a row that expands into them; closing it closes
    /// them all.
    /// </summary>
    public interface IAggregatedPositionViewModel : INotifyPropertyChanged
    {
        string SymbolName { get; }

        IValueViewModel<string> FormattedSize { get; }

        TradeSide Side { get; }

        /// <summary>The volume-weighted entry price.</summary>
        decimal Price { get; }

        /// <summary>The entry time of the first position.</summary>
        object EntryTime { get; }

        decimal NetProfit { get; }

        ProfitSign NetProfitSign { get; }

        bool IsExpanded { get; }

        IMobileCommand ToggleIsExpandedCommand { get; }

        IMobileCommand CloseSingleTapCommand { get; }

        IMobileCommand CloseDoubleTapCommand { get; }
    }
}
