/*
 * Adds tap handling on top of EnabilityFromCommandExecutabilityBinding, which keeps the view's
 * Enabled flag and the Command property in step with the bound command. Touch events go to a
 * GestureDetector, taken from the view's CustomTouch event when it implements ICustomTouchEvent
 * and from Touch otherwise. The detector's listener calls OnSingleTap once a tap is confirmed, and
 * OnSingleTap runs the inherited Command if it can execute.
 */
using Android.Views;
using Mobile.Droid.miriNex.Views.Controls;
using MvvmCross.Platform.Core;

namespace Mobile.Droid.miriNex.Bindings
{
    /// <summary>
    /// Runs the bound command on a confirmed single tap, so the first tap of a double tap does not
    /// run it, and keeps the view enabled while the command can execute.
    /// </summary>
    public class SingleClickAndEnabilityBinding : EnabilityFromCommandExecutabilityBinding
    {
        private readonly View _view;
        private readonly GestureDetector _gestureDetector;

        public SingleClickAndEnabilityBinding(View view) : base(view)
        {
            _view = view;
            _gestureDetector = new GestureDetector(view.Context, new SingleTapListener(this));
            // Views with ICustomTouchEvent are hooked through CustomTouch instead of Touch.
            // Dispose makes the same type check, so it removes exactly the handler added here.
            if (_view is ICustomTouchEvent customTouchEvent)
            {
                customTouchEvent.CustomTouch += OnTouch;
            }
            else
            {
                _view.Touch += OnTouch;
            }
        }

        private void OnTouch(object sender, View.TouchEventArgs e)
        {
            // A disabled view feeds the detector nothing, so no tap on it is recognised.
            if (_view.Enabled)
            {
                _gestureDetector.OnTouchEvent(e.Event);
            }
        }

        private void OnSingleTap()
        {
            IMobileCommand command = Command;
            if (command != null && command.CanExecute())
            {
                command.Execute();
            }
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
            }

            base.Dispose(isDisposing);
        }

        private sealed class SingleTapListener : GestureDetector.SimpleOnGestureListener
        {
            private readonly SingleClickAndEnabilityBinding _binding;

            public SingleTapListener(SingleClickAndEnabilityBinding binding)
            {
                _binding = binding;
            }

            public override bool OnDown(MotionEvent e) => true;

            /// <summary>
            /// The detector calls this only after the double-tap timeout passes with no second tap.
            /// The command therefore runs with that delay after the finger lifts.
            /// </summary>
            public override bool OnSingleTapConfirmed(MotionEvent e)
            {
                _binding.OnSingleTap();
                return true;
            }
        }
    }
}
