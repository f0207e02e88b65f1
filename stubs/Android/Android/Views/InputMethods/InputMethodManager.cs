// Stand-in for android.view.inputmethod.InputMethodManager: keeps whether the soft keyboard is shown.
using Android.OS;

namespace Android.Views.InputMethods
{
    public sealed class InputMethodManager : Java.Lang.Object
    {
        internal InputMethodManager()
        {
        }

        public bool IsKeyboardShown { get; private set; }

        public bool ShowSoftInput(View view, ShowFlags flags)
        {
            // Any non-null view shows the keyboard here; Android requires the focused editor.
            IsKeyboardShown = view != null;
            return IsKeyboardShown;
        }

        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
        {
            var wasShown = IsKeyboardShown;
            IsKeyboardShown = false;
            return wasShown;
        }
    }
}
