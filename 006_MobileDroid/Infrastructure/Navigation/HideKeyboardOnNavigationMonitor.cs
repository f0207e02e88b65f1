/*
 * Hides the keyboard each time a view is shown, by subscribing the hide service to the view-shown
 * event on creation.
 */
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.Infrastructure.Navigation
{
    public class HideKeyboardOnNavigationMonitor : IHideKeyboardOnNavigationMonitor
    {
        public HideKeyboardOnNavigationMonitor(IUIThreadViewShownEventSource viewShownEventSource,
                                               IHideKeyboardUIThreadService hideKeyboardService)
        {
            viewShownEventSource.ViewShown += hideKeyboardService.HideKeyboard;
        }
    }
}
