using System;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Controls.WebView
{
    /// <summary>
    /// Lets Back go to the web view's previous page while it has one.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(ICanGoBackOnWebViewService), typeof(IWebViewContainerBackPressedEventSource), typeof(WebViewBackNavigationService))]
    public sealed class WebViewBackNavigationService : ICanGoBackOnWebViewService, IWebViewContainerBackPressedEventSource
    {
        public event Action BackPressed;

        public bool CanGoBack { get; set; }

        /// <summary>
        /// Called by the screen's Back handling; true when the web view went back and the press is used up.
        /// </summary>
        public bool TryHandleBackPressed()
        {
            if (!CanGoBack || BackPressed == null)
            {
                return false;
            }

            BackPressed();
            return true;
        }
    }
}
