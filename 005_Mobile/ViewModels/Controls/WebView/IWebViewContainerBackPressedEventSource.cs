/*
 * Reports the back button to a web view container as a plain event with no arguments.
 */
using System;

namespace Mobile.ViewModels.Controls.WebView
{
    public interface IWebViewContainerBackPressedEventSource
    {
        event Action BackPressed;
    }
}
