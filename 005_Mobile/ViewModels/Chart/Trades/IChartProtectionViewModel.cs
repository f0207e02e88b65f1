using System.ComponentModel;
using Mobile.ViewModels.Base.MvcAbstractions;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Trades
{
    /// <summary>
    /// A stop loss or take profit line of a position or order on the chart. <see cref="DirtyPrice"/> is the price
    /// the line is being dragged to, before it is applied.
    /// </summary>
    public interface IChartProtectionViewModel : IBoundsViewModel, INotifyPropertyChanged
    {
        IPanelContext PanelContext { get; }

        IChartColorsViewModel ColorsViewModel { get; }

        double? ProtectionPrice { get; }

        double DirtyPrice { get; set; }

        double EntryPrice { get; }

        /// <summary>1 when the protection lies above the entry price for a profit, -1 when below.</summary>
        int DirectionCoefficient { get; }

        ProtectionColor ProtectionColor { get; }

        ProtectionViewModelState State { get; }

        IProtectionDetailsViewModel ProtectionDetails { get; }
    }
}
