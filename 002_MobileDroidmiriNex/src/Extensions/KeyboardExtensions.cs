/*
 * Hides the soft keyboard for a view's window and clears its focus; each step is skipped quietly
 * when the view, its Context or the service is null.
 */
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class KeyboardExtensions
    {
        public static void HideKeyboard(this View view)
        {
            var imm = view?.Context?.GetSystemService(Context.InputMethodService) as InputMethodManager;
            imm?.HideSoftInputFromWindow(view?.WindowToken, 0);
            view?.ClearFocus();
        }
    }
}
