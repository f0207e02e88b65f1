/*
 * Gives a decorated editor focus and then asks the input method manager to show the soft keyboard
 * for it. Both public overloads share one private helper. When the view has no Context, that
 * helper logs an error instead of showing the keyboard.
 */
using Android.Content;
using Android.Views;
using Android.Views.InputMethods;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Views.Controls;

namespace Mobile.Droid.miriNex.Extensions
{
    public static class DecoratedEditTextExtensions
    {
        public static void SetFocusAndShowKeyboard(this DecoratedEditText decoratedEditText)
        {
            // Focus must come first so that FindFocus in the helper returns the focused editor
            // rather than falling back to the outer view.
            decoratedEditText.FocusEditor();
            ShowKeyboardInternal(decoratedEditText);
        }

        public static void SetFocusAndShowKeyboard(this SizeControlDecoratedEditText decoratedEditText)
        {
            decoratedEditText.FocusEditor();
            ShowKeyboardInternal(decoratedEditText);
        }

        private static void ShowKeyboardInternal(View view)
        {
            if (view.Context != null)
            {
                var inputMethodManager = (InputMethodManager)view.Context.GetSystemService(Context.InputMethodService);

                // Targets the focused descendant if there is one, otherwise the view itself;
                // Forced asks the system to show the keyboard even without an explicit user
                // request.
                inputMethodManager.ShowSoftInput(view.FindFocus() ?? view, ShowFlags.Forced);
            }
            else
            {
                LoggerFactory.GetClassLogger(nameof(DecoratedEditTextExtensions)).Error("view.Context is null, but must be not null");
            }
        }
    }
}
