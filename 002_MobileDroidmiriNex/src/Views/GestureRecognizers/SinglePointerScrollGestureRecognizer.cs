/*
 * Turns one-finger drags on an Android view into Scroll events carrying a position and a pixel
 * delta. A second finger is reported through ExtraPointerDetected instead, and those touches never
 * reach the detector. The constructor subscribes to the view's Touch event, and Release
 * unsubscribes and clears the view.
 */
using System;
using Android.Views;
using Common.Domain.Geometry;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base.MvcAbstractions;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    public class SinglePointerScrollGestureRecognizer : GestureDetector.SimpleOnGestureListener,
                                                        ISinglePointerScrollGestureRecognizer
    {
        #region private fields

        private readonly GestureDetector _gestureDetector;
        private           View           _view;

        #endregion

        #region constructors

        public SinglePointerScrollGestureRecognizer(View view)
        {
            // With long press disabled, holding the finger still and then moving it keeps
            // producing scroll callbacks instead of ending the gesture with a long press.
            _gestureDetector = new GestureDetector(view.Context, this)
            {
                IsLongpressEnabled = false
            };

            _view = view;
            _view.Touch += ViewOnTouch;
        }

        #endregion

        #region ISinglePointerScrollGestureRecognizer implementation

        public event Action<PixelCoordinates, PixelDelta> Scroll;
        public event Action ExtraPointerDetected;

        public void Release()
        {
            if (_view != null)
                _view.Touch -= ViewOnTouch;

            _view = null;
        }

        public override bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
        {
            // A missing current event is still reported as consumed, so the gesture stream
            // continues.
            if (e2 == null)
                return true;

            // Android gives distanceX and distanceY as previous position minus current, so adding
            // them back yields the previous position. For example, a finger moving from x=100 to
            // x=110 gives distanceX=-10, so the point is at x=100.
            double y = e2.GetY() + distanceY;
            var point = new PixelCoordinates(e2.GetX() + distanceX, y);
            // Negating restores the direction of travel, so the same move gives a delta of +10.
            var pixelDelta = new PixelDelta(-distanceX, -distanceY);

            Scroll?.Raise(point, pixelDelta);

            return true;
        }

        public override bool OnDown(MotionEvent e) => true;

        #endregion

        #region private functions

        private void ViewOnTouch(object v, View.TouchEventArgs e)
        {
            if (e.Event == null)
                return;

            int countOfMotions = e.Event.PointerCount;

            // Multi-touch events are not handled and are not fed to the detector, so scrolling
            // pauses while two fingers are down.
            if (countOfMotions > 1)
            {
                ExtraPointerDetected?.Raise();
                return;
            }

            // Events with zero pointers fall through with Handled left unchanged.
            if (countOfMotions == 1)
                e.Handled = _gestureDetector.OnTouchEvent(e.Event);
        }

        #endregion
    }
}
