/*
 * Gesture listener that runs the action given at construction on every single-tap-up, then returns
 * whatever the base listener returns.
 */
using System;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Chart.AutoScale
{
    public class SingleTapRelayListener: GestureDetector.SimpleOnGestureListener
    {
        private readonly Action _action;

        public SingleTapRelayListener(Action action)
        {
            _action = action;
        }

        public override bool OnSingleTapUp(MotionEvent e)
        {
            _action.Invoke();

            return base.OnSingleTapUp(e);
        }
    }
}
