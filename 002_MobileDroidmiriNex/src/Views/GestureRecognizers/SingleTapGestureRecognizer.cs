/*
 * Turns taps on an Android view into SingleTap events carrying the release position in view
 * pixels. The constructor hooks the view's Touch event into a GestureDetector that calls back into
 * this listener, and Release detaches it.
 */
using System;
using Android.Views;
using Common.Domain.Geometry;
using Mobile.ViewModels.Base.MvcAbstractions;
using Core.Framework.Extension.Extensions;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    public class SingleTapGestureRecognizer : GestureDetector.SimpleOnGestureListener,
                                              ISingleTapGestureRecognizer
    {
        #region private fields

        private readonly GestureDetector _gestureDetector;
        private           View           _view;

        #endregion

        #region constructors

        public SingleTapGestureRecognizer(View view)
        {
            // Long press stays enabled by default, so holding past the long-press timeout
            // suppresses the following tap-up callback.
            _gestureDetector = new GestureDetector(view.Context, this);

            _view = view;
            _view.Touch += ViewOnTouch;
        }

        #endregion

        #region ISingleTapGestureRecognizer implementation

        public event Action<PixelCoordinates> SingleTap;

        public void Release()
        {
            if (_view != null)
                _view.Touch -= ViewOnTouch;

            _view = null;
        }

        /// <summary>
        /// The detector calls this on the finger-up of a tap without waiting to rule out a double
        /// tap, so each tap of a double tap raises SingleTap.
        /// </summary>
        public override bool OnSingleTapUp(MotionEvent e)
        {
            if (e == null)
                return true;

            double y = e.GetY();
            SingleTap?.Raise(new PixelCoordinates(e.GetX(), y));

            return true;
        }

        /// <summary>
        /// Consuming the down event keeps the rest of the gesture flowing to this view, which the
        /// detector needs to see the matching up.
        /// </summary>
        public override bool OnDown(MotionEvent e) => true;

        #endregion

        #region private functions

        private void ViewOnTouch(object v, View.TouchEventArgs e)
        {
            // Unlike the scroll recognizer, e.Event is passed to the detector without a null
            // check.
            e.Handled = _gestureDetector.OnTouchEvent(e.Event);
        }

        #endregion
    }
}
