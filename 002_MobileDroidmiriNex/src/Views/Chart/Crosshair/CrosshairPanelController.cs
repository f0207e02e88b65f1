/*
 * Turns touches on the grid area into crosshair updates. A down arms a timer, and either a long
 * press or a drag while the prime crosshair is active starts tracking. While tracking, each move
 * converts the pixel to a bar index and price, and an up or cancel stops tracking. Dispose drops
 * any pending long press and unsubscribes from touches.
 */
using System;
using Android.OS;
using Android.Views;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.Crosshair;
using Mobile.ViewModels.Chart.Crosshair.Tool;

namespace Mobile.Droid.miriNex.Views.Chart.Crosshair
{
    /// <summary>
    /// Shows the chart's crosshair where a finger rests on the panel for a moment, moves it with the finger (the
    /// measure crosshair while measuring), and hides it on the next single tap; a crosshair already shown follows a finger
    /// dragged on the panel. While it follows a finger the chart neither scrolls nor zooms.
    /// </summary>
    public sealed class CrosshairPanelController : ICrosshairPanelController
    {
        /// <summary>
        /// How long a finger must stay down, without moving past the slop, before the crosshair
        /// appears.
        /// </summary>
        private const int LongPressMilliseconds = 500;
        /// <summary>
        /// Movement is measured as |dx| + |dy|: a move of 10 right and 7 down sums to 17, which is
        /// past 16, so it counts as a drag.
        /// </summary>
        private const float TouchSlopInPixels = 16;

        private readonly IPanelContext _panelContext;
        private readonly ICrosshairToolPanelViewModel _toolPanelViewModel;
        private readonly IGridArea _gridArea;
        private readonly Handler _handler = new Handler(Looper.MainLooper);
        /// <summary>
        /// One delegate instance is kept in a field so that RemoveCallbacks cancels exactly the
        /// runnable that was posted.
        /// </summary>
        private readonly Action _longPress;
        private float _downX;
        private float _downY;
        private bool _isTracking;
        private bool _moved;

        public CrosshairPanelController(IPanelContext panelContext, ICrosshairToolPanelViewModel toolPanelViewModel, IGridArea gridArea)
        {
            _panelContext = panelContext;
            _toolPanelViewModel = toolPanelViewModel;
            _gridArea = gridArea;
            _longPress = () =>
            {
                Track(true);
                Update(_downX, _downY);
            };
            _gridArea.Touch += OnTouch;
        }

        private CrosshairToolModel Tool => _panelContext.ChartContext.CrosshairToolModel;

        public void Dispose()
        {
            _handler.RemoveCallbacks(_longPress);
            _gridArea.Touch -= OnTouch;
        }

        private void OnTouch(object sender, View.TouchEventArgs args)
        {
            var e = args.Event;
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    (_downX, _downY) = (e.GetX(), e.GetY());
                    _moved = false;
                    _handler.PostDelayed(_longPress, LongPressMilliseconds);
                    break;
                case MotionEventActions.Move:
                    if (_isTracking)
                    {
                        Update(e.GetX(), e.GetY());
                        args.Handled = true;
                    }
                    else if (Math.Abs(e.GetX() - _downX) + Math.Abs(e.GetY() - _downY) > TouchSlopInPixels)
                    {
                        // A drag past the slop cancels the long press, and the drag takes over the
                        // crosshair only when the prime crosshair is already showing.
                        _moved = true;
                        _handler.RemoveCallbacks(_longPress);
                        if (Tool.Prime.IsActive)
                        {
                            Track(true);
                            Update(e.GetX(), e.GetY());
                            args.Handled = true;
                        }
                    }

                    break;
                case MotionEventActions.Up:
                case MotionEventActions.Cancel:
                    // The long press is cancelled on every up or cancel, so a short press never
                    // shows the crosshair.
                    _handler.RemoveCallbacks(_longPress);
                    if (_isTracking)
                    {
                        Track(false);
                        args.Handled = true;
                    }
                    else if (!_moved && e.ActionMasked == MotionEventActions.Up)
                    {
                        // Reached by a tap: with no tracking and no drag past the slop, both
                        // crosshairs are hidden. A cancel never hides them.
                        Tool.Prime.Deactivate();
                        Tool.Measure.Deactivate();
                    }

                    break;
            }
        }

        private void Track(bool isTracking)
        {
            _isTracking = isTracking;
            ChartModeValueSource mode = _panelContext.ChartContext.Mode;
            // The mode changes only from the expected state: entering goes from Default to
            // Crosshair and leaving goes from Crosshair to Default, so any other mode set
            // elsewhere is left alone.
            if (isTracking ? mode.Value == ChartMode.Default : mode.Value == ChartMode.Crosshair)
            {
                mode.SetValue(isTracking ? ChartMode.Crosshair : ChartMode.Default);
            }
        }

        private void Update(float x, float y)
        {
            var chartContext = _panelContext.ChartContext;
            // Until the chart has its transformations, a pixel cannot be mapped, so the update is
            // skipped.
            if (chartContext.DateTimeTransformation == null || _panelContext.YTransformation == null)
            {
                return;
            }

            // The fractional index is rounded to the nearest bar, so 41.6 becomes 42 and 41.4
            // becomes 41.
            int index = (int)Math.Round(chartContext.DateTimeTransformationCalculator.GetIndexByPixel(chartContext.DateTimeTransformation, x));
            double price = _panelContext.YTransformation.GetPriceByPixel(y);
            var crosshair = _toolPanelViewModel.IsMeasureActive ? Tool.Measure : Tool.Prime;
            crosshair.Update(_panelContext.PanelId, index, price);
        }
    }
}
