// Stand-in for android.view.inputmethod.InputMethodManager.

namespace Android.Views.InputMethods
{
    public sealed class InputMethodManager : Java.Lang.Object
    {
    }
}
