using System;

namespace Mobile.Infrastructure.Services
{
    /// <summary>
    /// The soft keyboard showing (with its height in pixels) and hiding, raised on the UI thread.
    /// </summary>
    public interface IKeyboardUIThreadEventsSource
    {
        event Action<float> KeyboardWillShowWithHeight;

        event Action KeyboardWillHide;
    }
}
