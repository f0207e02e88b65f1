/*
 * Turns raw touches on one Android view into a LongTap event carrying the press position in view
 * pixels. The constructor subscribes to the view's Touch event, and every touch is passed to a
 * GestureDetector that calls back into this same object as its listener. Release unsubscribes and
 * drops the view, so no further LongTap is raised afterwards.
 */
using System;
using Android.Views;
using Common.Domain.Geometry;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base.MvcAbstractions;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    public sealed class LongTapGestureRecognizer : GestureDetector.SimpleOnGestureListener,
                                                   ILongTapGestureRecognizer
    {
        #region private fields

        private readonly GestureDetector _gestureDetector;
        /// <summary>
        /// Not readonly because Release sets it to null; null doubles as the "already released"
        /// marker.
        /// </summary>
        private           View           _view;

        #endregion

        #region constructors

        public LongTapGestureRecognizer(View view)
        {
            _gestureDetector = new GestureDetector(view.Context, this);
            _view = view;
            // The subscription keeps this recognizer reachable from the view until Release removes
            // it.
            _view.Touch += ViewOnTouch;
        }

        #endregion

        #region ILongTapGestureRecognizer implementation

        public event Action<PixelCoordinates> LongTap;

        public void Release()
        {
            // A second Release call returns here and does nothing.
            if (_view == null)
                return;
            _view.Touch -= ViewOnTouch;
            _view = null;
        }

        public override void OnLongPress(MotionEvent motionEvent)
        {
            if (motionEvent == null)
                return;

            double y = motionEvent.GetY();
            LongTap?.Raise(new PixelCoordinates(motionEvent.GetX(), y));
        }

        /// <summary>
        /// Returning true makes OnTouchEvent report the down event as consumed. Handled is then
        /// true, so Android keeps delivering the rest of the gesture, which the detector needs in
        /// order to time a long press.
        /// </summary>
        public override bool OnDown(MotionEvent e) => true;

        #endregion

        #region private functions

        private void ViewOnTouch(object v, View.TouchEventArgs e)
        {
            // Handled reflects whether the detector consumed the event, so touches it ignores
            // still reach the view.
            if (_gestureDetector != null)
                e.Handled = _gestureDetector.OnTouchEvent(e.Event);
        }

        #endregion
    }
}
