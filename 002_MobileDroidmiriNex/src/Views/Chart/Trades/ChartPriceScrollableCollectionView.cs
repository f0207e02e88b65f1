/*
 * Creates the Android view for each price-anchored chart item by testing its view model type.
 * Price alerts, positions and pending orders each get their matching view, with the view model as
 * DataContext. The cases are tried in order, so a view model that implements more than one of
 * these interfaces gets the view of the first case it matches.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart.Trades.Positions;
using System;
using Mobile.Droid.miriNex.Views.Chart.PriceAlerts;
using Mobile.Droid.miriNex.Views.Chart.Trades.PendingOrders;
using Mobile.Droid.miriNex.Views.Chart.Trades.Positions;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Views.Chart.Trades
{
    [Register("ctrader.ChartPriceScrollableCollectionView")]
    public class ChartPriceScrollableCollectionView : LayeredItemsControl<IChartPriceScrollableViewModel>
    {
        public ChartPriceScrollableCollectionView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        protected override View CreateViewByViewModel(IChartPriceScrollableViewModel viewModel)
        {
            switch (viewModel) {
                case IChartPriceAlertViewModel priceAlertViewModel:
                    return new PriceAlertView(Context) { DataContext = priceAlertViewModel };
                case IChartPositionViewModel positionViewModel:
                    return new ChartPositionView(Context) { DataContext = positionViewModel };
                case IChartPendingOrderViewModel pendingOrderViewModel:
                    return new ChartPendingOrderView(Context) { DataContext = pendingOrderViewModel };
                default:
                    // Any other item type throws, so a new kind of scrollable chart item needs its
                    // own case here before it can be shown.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
