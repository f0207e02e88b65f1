// Stand-in for the android.view.inputmethod.InputMethodManager SHOW_* flags.
using System;

namespace Android.Views.InputMethods
{
    [Flags]
    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2
    }
}
