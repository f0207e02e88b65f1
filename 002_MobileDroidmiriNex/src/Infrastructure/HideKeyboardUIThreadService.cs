/*
 * Hides the soft keyboard for the view that has focus in the main activity; the activity is looked
 * up through the UI-thread provider on each call.
 */
using Android.App;

using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.ViewModels.Services;

namespace Mobile.Droid.miriNex.Infrastructure
{
    public class HideKeyboardUIThreadService : IHideKeyboardUIThreadService
    {
        private readonly IUIThreadMainActivityProvider _uiThreadMainActivityProvider;

        public HideKeyboardUIThreadService(IUIThreadMainActivityProvider uiThreadMainActivityProvider)
        {
            _uiThreadMainActivityProvider = uiThreadMainActivityProvider;
        }

        public void HideKeyboard()
        {
            // When there is no main activity, the call does nothing.
            _uiThreadMainActivityProvider.MainActivity?.CurrentFocus.HideKeyboard();
        }
    }
}
