/*
 * Rescales a chart panel to fit its data when the user double-taps its Y axis. Every touch on the
 * axis is passed to a GestureDetector, whose listener relays a double tap to the panel view
 * model's ScaleToFit. Dispose removes the touch handler and disposes the detector, so it belongs
 * with the axis teardown.
 */
using System;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Chart.AutoScale
{
    public class ScaleToFitOnDoubleTapController : IDisposable
    {
        private readonly GestureDetector _gestureDetector;
        private readonly Mobile.ViewModels.Chart.Panels.IPanelViewModel _panelViewModel;
        private readonly Chart.Axes.Y.YAxis _yAxis;
        
        public ScaleToFitOnDoubleTapController(Mobile.ViewModels.Chart.Panels.IPanelViewModel panelViewModel, Chart.Axes.Y.YAxis yAxis)
        {
            _panelViewModel = panelViewModel;
            _yAxis = yAxis;
            _yAxis.Touch += OnTouch;
            // The listener only relays the call; the GestureDetector decides what counts as a
            // double tap.
            var listener = new DoubleTapRelayListener(OnDoubleTap);
            _gestureDetector = new GestureDetector(yAxis.Context, listener);
        }

        private void OnDoubleTap()
        {
            _panelViewModel.ScaleToFit();
        }

        private void OnTouch(object sender, View.TouchEventArgs e)
        {
            // handle and consume event
            _gestureDetector.OnTouchEvent(e.Event);
        }

        public void Dispose()
        {
            // detach touch listener
            _yAxis.Touch -= OnTouch;
            
            // destroy listener
            _gestureDetector.Dispose();
        }
    }

    public class DoubleTapRelayListener : GestureDetector.SimpleOnGestureListener
    {
        private readonly Action _action;

        public DoubleTapRelayListener(Action action)
        {
            _action = action;
        }

        public override bool OnDoubleTap(MotionEvent e)
        {
            // handle and continue event
            _action();
            return base.OnDoubleTap(e);
        }
    }
}
