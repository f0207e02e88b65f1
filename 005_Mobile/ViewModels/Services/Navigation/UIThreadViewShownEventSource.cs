/*
 * Lets the UI layer announce through RaiseEvent that a view was shown; TopViewModelService listens
 * to it.
 */
using System;

namespace Mobile.ViewModels.Services.Navigation
{
    public class UIThreadViewShownEventSource : IUIThreadViewShownEventSource
    {
        public event Action ViewShown;

        public void RaiseEvent()
        {
            ViewShown?.Invoke();
        }
    }
}
