using System;

namespace Mobile.ViewModels.Services.Navigation
{
    /// <summary>
    /// Raised on the UI thread each time a screen has been laid out or brought to the top.
    /// </summary>
    public interface IUIThreadViewShownEventSource
    {
        event Action ViewShown;

        void RaiseEvent();
    }
}
