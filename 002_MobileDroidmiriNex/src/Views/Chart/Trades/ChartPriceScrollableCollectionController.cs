/*
 * Handles touches on the grid area from construction until Dispose, which detaches the handler. A
 * Down records its position. An Up close enough to it counts as a tap and chooses the item whose
 * price line is nearest the tap's y. Positions and pending orders give their entry price, alerts
 * give their own price, and other item kinds are ignored.
 */
using System;
using Android.Views;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Chart.Trades;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart.Trades.Positions;
using Mobile.ViewModels.Extensions;

namespace Mobile.Droid.miriNex.Views.Chart.Trades
{
    /// <summary>
    /// A tap on the panel brings to the top the position, order or alert whose price line is nearest the finger,
    /// when one is close enough, so overlapping labels can be reached; a tap away from them all lets the top one go.
    /// </summary>
    public sealed class ChartPriceScrollableCollectionController : IChartPriceScrollableCollectionController
    {
        /// <summary>
        /// The hit radius is in device-independent units and is converted to pixels on each tap.
        /// </summary>
        private const double HitDistanceInDiu = 24;
        /// <summary>
        /// The slop is in raw pixels and is not converted, so the same value allows less physical
        /// movement on denser screens.
        /// </summary>
        private const float TapSlopInPixels = 16;

        private readonly IPanelContext _panelContext;
        private readonly IChartPriceScrollablesViewModel _chartPriceScrollables;
        private readonly IGridArea _gridArea;
        private float _downX;
        private float _downY;

        public ChartPriceScrollableCollectionController(IPanelContext panelContext, IChartPriceScrollablesViewModel chartPriceScrollables, IGridArea gridArea)
        {
            _panelContext = panelContext;
            _chartPriceScrollables = chartPriceScrollables;
            _gridArea = gridArea;
            _gridArea.Touch += OnTouch;
        }

        public void Dispose()
        {
            _gridArea.Touch -= OnTouch;
        }

        private void OnTouch(object sender, View.TouchEventArgs args)
        {
            var e = args.Event;
            // Only Down and Up matter, and Up is compared with the last Down using the sum of x
            // and y movement. For example, down at (100, 200) and up at (108, 205) give 8 + 5 = 13
            // ≤ 16, which is a tap.
            if (e.ActionMasked == MotionEventActions.Down)
            {
                (_downX, _downY) = (e.GetX(), e.GetY());
            }
            else if (e.ActionMasked == MotionEventActions.Up && Math.Abs(e.GetX() - _downX) + Math.Abs(e.GetY() - _downY) <= TapSlopInPixels)
            {
                BringNearestToTop(e.GetY());
            }
        }

        private void BringNearestToTop(float y)
        {
            var mainThreadViewModel = _chartPriceScrollables?.MainThreadViewModel;
            var yTransformation = _panelContext.YTransformation;
            // Without items or a price transformation, the top item is left unchanged.
            if (mainThreadViewModel == null || yTransformation == null)
            {
                return;
            }

            IChartPriceScrollableViewModel nearest = null;
            // Starting from the hit radius means only items within it can win. If none is within
            // it, nearest stays null.
            double nearestDistance = HitDistanceInDiu.ToPixels();
            foreach (var item in mainThreadViewModel.Items)
            {
                double? price = item switch
                {
                    IChartPositionViewModel position => position.EntryPriceViewModel?.Price,
                    IChartPendingOrderViewModel order => order.EntryPriceViewModel?.Price,
                    IChartPriceAlertViewModel alert => alert.Price,
                    _ => null
                };
                if (price == null)
                {
                    continue;
                }

                double distance = Math.Abs(yTransformation.GetPixelByPrice(price.Value) - y);
                // Using <= lets a later item at the same distance replace an earlier one, so among
                // equally near lines the last in Items wins.
                if (distance <= nearestDistance)
                {
                    nearest = item;
                    nearestDistance = distance;
                }
            }

            // The top item is always assigned, so a tap far from every line clears it.
            mainThreadViewModel.TopItem = nearest;
        }
    }
}
