/*
 * Base fragment for the in-app browser screens. It sets up the WebView, tracks whether back
 * navigation should stay inside the page, and handles the container's back press. A
 * CommonWebViewClient reports visited-history updates, after which the can-go-back flag is
 * recomputed and published to a shared service. On a back press, the WebView steps back only when
 * that flag is true. The subscriptions made in OnLayoutCreated are removed in OnLayoutDestroy.
 */
using Android.Views;
using Android.Webkit;
using Mobile.ViewModels.Services.Navigation;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.ViewModels.Controls.WebView;
using Mobile.ViewModels.Base;

namespace Mobile.Droid.miriNex.Views.Browser
{
    public class InnerBrowserViewBase<TViewModel> : BaseFullScreenFragment<TViewModel>
        where TViewModel : class, INavigatableViewModel
    {
        private readonly ICanGoBackOnWebViewService _canGoBackOnWebViewService;
        private readonly IWebViewContainerBackPressedEventSource _webViewContainerBackPressedEventSource;
        private CommonWebViewClient _webViewClient;

        protected override int LayoutId { get; } = Resource.Layout.InnerBrowser;

        protected InnerBrowserViewBase()
        {
            // Both dependencies come from the global resolver at construction time, before any
            // layout exists.
            _webViewContainerBackPressedEventSource = Core.Framework.Extension.Application.Resolver.Instance.Resolve<IWebViewContainerBackPressedEventSource>();
            _canGoBackOnWebViewService = Core.Framework.Extension.Application.Resolver.Instance.Resolve<ICanGoBackOnWebViewService>();
        }

        protected virtual Android.Webkit.WebView WebView => FindViewById<Android.Webkit.WebView>(Resource.Id.FragmentBrowserWebView);

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();
            
            WebView.Settings.JavaScriptEnabled = true;
            WebView.Settings.DomStorageEnabled = true;
            WebView.Settings.SetAppCacheEnabled(false);
            
            _webViewClient = new CommonWebViewClient();
            _webViewClient.VisitedHistoryUpdated += OnVisitedHistoryUpdated;
			_webViewContainerBackPressedEventSource.BackPressed += OnBackPressed;
            WebView.SetWebViewClient(_webViewClient);
            WebView.SetWebChromeClient(new FileChooseSupportWebChromeClient());
        }

        protected virtual void OnVisitedHistoryUpdated(string url)
        {
            UpdateCanGoBack();
        }

        private void OnBackPressed()
        {
            // A back press can arrive while no layout is inflated, and the WebView must not be
            // touched then.
            if (!IsLayoutInflated)
                return;
            
            if (!UpdateCanGoBack())
                return;
            
            WebView.GoBack();
            // The flag is recomputed after GoBack so the service reflects the new position in the
            // history.
            UpdateCanGoBack();
        }

        private bool UpdateCanGoBack()
        {
            // The flag is false on the root page even when the WebView still has history, so back
            // navigation stops there.
            bool value = WebView.CanGoBack() && !_webViewClient.IsOnRootPage;
            _canGoBackOnWebViewService.CanGoBack = value;
            return value;
        }

        protected override void OnLayoutDestroy()
        {
			_webViewContainerBackPressedEventSource.BackPressed -= OnBackPressed;

            _webViewClient.VisitedHistoryUpdated -= OnVisitedHistoryUpdated;

            base.OnLayoutDestroy();
        }
    }
}
