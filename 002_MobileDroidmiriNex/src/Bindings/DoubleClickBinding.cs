/*
 * Binds a command to double taps on a view. The constructor hooks the view's touch stream and
 * feeds every touch into a gesture detector. It uses the custom touch event when the view
 * implements ICustomTouchEvent, and the standard Touch event otherwise. The detector's relay
 * listener calls OnDoubleTap, which runs the most recently bound command. Dispose unhooks the same
 * event that was chosen at construction and disposes the detector.
 */
using Android.Runtime;
using Android.Views;
using Core.Framework.Extension.Exceptions;
using Mobile.Droid.miriNex.Views.Chart.AutoScale;
using Mobile.Droid.miriNex.Views.Controls;
using MvvmCross.Binding;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Platform.Core;

// ReSharper disable CheckNamespace
namespace Mobile.Droid.miriNex.Bindings
// ReSharper restore CheckNamespace
{
    public class DoubleClickBinding : MvxAndroidTargetBinding<View, IMobileCommand>
    {
        private readonly GestureDetectorForDoubleClickBindingWithLogs _gestureDetector;
        private readonly View _view;
        private IMobileCommand _command;

        public DoubleClickBinding(View view) : base(view)
        {
            _view = view;
            if (_view is ICustomTouchEvent customTouchEvent)
            {
                customTouchEvent.CustomTouch += OnTouch;
            }
            else
            {
                _view.Touch += OnTouch;
            }

            DoubleTapRelayListener listener = new DoubleTapRelayListener(OnDoubleTap);
            Android.Content.Context piecewiseScaleDependencyContext = _view.Context.NotNull();
            _gestureDetector = new GestureDetectorForDoubleClickBindingWithLogs(piecewiseScaleDependencyContext, listener);
        }

        private void OnTouch(object sender, View.TouchEventArgs e)
        {
            // Touches that arrive after the detector has been disposed are dropped instead of
            // being passed on.
            if (!_gestureDetector.IsDisposed)
            {
                _gestureDetector.OnTouchEvent(e.Event);
            }
        }

        protected override void SetValueImpl(View target, IMobileCommand value)
        {
            // Only stored, so a later double tap uses whatever command was bound last. Null makes
            // double taps do nothing.
            _command = value;
        }

        private void OnDoubleTap()
        {
            _command?.Execute();
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                if (_view is ICustomTouchEvent customTouchEvent)
                {
                    customTouchEvent.CustomTouch -= OnTouch;
                }
                else
                {
                    _view.Touch -= OnTouch;
                }

                _gestureDetector.DisposeFromOurCode();
            }

            base.Dispose(isDisposing);
        }
    }
}
