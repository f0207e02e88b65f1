/*
 * Stop loss control for modifying an order, with a distance the view can bind to.
 */
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Controls.Base.StopLoss;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels
{
    public interface IModifyOrderStopLossViewModel : ISymbolStopLossViewModel
    {
        /// <summary>Pips from the order's price.</summary>
        IValueViewModel<decimal> EstimatedDistanceViewModel { get; }
    }
}
