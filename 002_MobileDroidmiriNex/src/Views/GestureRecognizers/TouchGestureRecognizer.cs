/*
 * Turns a view's raw touch events into three events (down, up and cancel), each carrying the touch
 * position. It subscribes in the constructor, and Release detaches it and drops the view, so a
 * second Release does nothing.
 */
using System;
using Android.Views;
using Common.Domain.Geometry;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Base.MvcAbstractions;

namespace Mobile.Droid.miriNex.Views.GestureRecognizers
{
    public class TouchGestureRecognizer: ITouchGestureRecognizer
    {
        private View _view;

        public TouchGestureRecognizer(View view) {
            _view        =  view;
            _view.Touch  += ViewOnTouch;
        }
        
        public event Action<PixelCoordinates> TouchDown    ;
        public event Action<PixelCoordinates> TouchUp      ;
        public event Action<PixelCoordinates> TouchCancelled;
        public         void                   Release()     {
            if (_view != null) {
                _view.Touch -= ViewOnTouch;
            }

            _view = null;
        }

        /// <summary>
        /// GetX and GetY are relative to the view, not the screen. Actions other than Down, Up and
        /// Cancel, such as Move, raise nothing.
        /// </summary>
        private void ViewOnTouch(object v, View.TouchEventArgs e) {

            if (e.Event.Action == MotionEventActions.Down) {
                TouchDown.Raise(new PixelCoordinates(e.Event.GetX(), e.Event.GetY()));
            }

            if (e.Event.Action == MotionEventActions.Up) {
                TouchUp.Raise(new PixelCoordinates(e.Event.GetX(), e.Event.GetY()));
            }

            if (e.Event.Action == MotionEventActions.Cancel) {
                TouchCancelled.Raise(new PixelCoordinates(e.Event.GetX(), e.Event.GetY()));
            }
            
        }
    }
}
