/*
 * Hides the soft keyboard whenever the given view is touched while it is not focused, until the
 * behaviour is disposed.
 */
using System;
using Android.Views;
using Mobile.Droid.miriNex.Extensions;

namespace Mobile.Droid.miriNex.Views.Controls
{
    public class HideKeyboardIfControlNotFocusedBehavior : IDisposable
    {
        private View _view;

        public HideKeyboardIfControlNotFocusedBehavior(View view)
        {
            _view = view;

            _view.Touch += ViewOnTouch;
        }

        private void ViewOnTouch(object sender, View.TouchEventArgs e)
        {
            if (!_view.IsFocused)
            {
                _view.HideKeyboard();
            }

            // Leaves the touch unhandled so the view still processes it normally.
            e.Handled = false;
        }

        public void Dispose()
        {
            // Unsubscribes from the touch event and drops the view reference.
            _view.Touch -= ViewOnTouch;
            _view = null;
        }
    }
}
