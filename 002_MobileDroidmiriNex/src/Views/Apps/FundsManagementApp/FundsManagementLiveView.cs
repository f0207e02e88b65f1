/*
 * Hosts the live funds-management web page in an Android WebView and connects the system back
 * button to the page's browsing history. While the view is attached, it listens both to the
 * container's back-pressed events and to the history updates from its own web view client. After
 * each history change or back press it recomputes whether the page can go back and publishes the
 * answer to a shared service. It drops both subscriptions when detached. The page URL is bound
 * from the view model.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Webkit;
using Core.Framework.Extension.Application.Instrumentation.Log;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Controls.WebView;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp
{
    [Register("mirinex.FundsManagementLiveView")]
    public class FundsManagementLiveView : BindableView<FundsManagementLiveView, IFundsManagementLiveViewModel>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FundsManagementLiveView));

        private readonly IWebViewContainerBackPressedEventSource _webViewContainerBackPressedEventSource;
        private readonly ICanGoBackOnWebViewService _canGoBackOnWebViewService;

        private CommonWebViewClient _webViewClient;

        public FundsManagementLiveView(Context context, IAttributeSet attrs) 
            : base(context, attrs)
        {
            // Both services come from the global resolver, not from the view model, so every
            // instance of this view talks to the same shared objects.
            _webViewContainerBackPressedEventSource = Core.Framework.Extension.Application.Resolver.Instance.Resolve<IWebViewContainerBackPressedEventSource>();
            _canGoBackOnWebViewService = Core.Framework.Extension.Application.Resolver.Instance.Resolve<ICanGoBackOnWebViewService>();
        }

        /// <summary>
        /// The client is created lazily once and then reused, so detaching unsubscribes from the
        /// same instance that attaching subscribed to.
        /// </summary>
        private CommonWebViewClient WebViewClient => _webViewClient ?? (_webViewClient = new CommonWebViewClient());

        protected override int LayoutId => Resource.Layout.view_funds_management_live;

        private Android.Webkit.WebView WebView => FindViewById<Android.Webkit.WebView>(Resource.Id.Deposit_WebView);

        private void OnBackPressed()
        {
            // A back press that arrives before the layout exists is ignored, because there is no
            // WebView to navigate yet.
            if (!IsLayoutInflated)
                return;

            // Navigation happens only when the WebView has history and the client is not on its
            // root page. Otherwise the method returns without going back.
            if (!UpdateCanGoBack())
                return;

            _logger.Info("GoBack");
            if (WebView != null)
            {
                WebView.GoBack();
                // The state is recomputed after GoBack, so the shared flag turns false as soon as
                // the root page is reached.
                UpdateCanGoBack();
            }
        }

        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();

            if (WebView is null)
                return;

            // The page needs JavaScript and DOM storage, and the app cache is switched off.
            WebView.Settings.JavaScriptEnabled = true;
            WebView.Settings.DomStorageEnabled = true;
            WebView.Settings.SetAppCacheEnabled(false);

            // Handlers are added before the client is installed so that no history update is
            // missed.
            WebViewClient.VisitedHistoryUpdated += OnVisitedHistoryUpdated;
            _webViewContainerBackPressedEventSource.BackPressed += OnBackPressed;
            _logger.Info($"{GetHashCode()} subscribed to {nameof(WebViewClient)} {WebViewClient.GetHashCode()}");

            WebView.SetWebViewClient(WebViewClient);
        }

        private void OnVisitedHistoryUpdated(string url)
        {
            _logger.Info($"{GetHashCode()} {nameof(OnVisitedHistoryUpdated)} {url}");
            UpdateCanGoBack();
        }

        private bool UpdateCanGoBack()
        {
            // Going back is allowed only when the WebView exists, it reports history, and the
            // client says it is not on the root page. All three must hold.
            bool canGoBack = WebView != null && WebView.CanGoBack() && !WebViewClient.IsOnRootPage;
            // This publishes the result so that code outside this view can read whether a back
            // press would be used by the page.
            _canGoBackOnWebViewService.CanGoBack = canGoBack;
            return canGoBack;
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            base.OnLayoutDetachedFromWindow();

            // Unsubscribing stops the shared event source and the client from calling into a
            // detached view. If attach returned early because WebView was null, removing these
            // handlers is a no-op for C# events.
            _webViewContainerBackPressedEventSource.BackPressed -= OnBackPressed;
            WebViewClient.VisitedHistoryUpdated -= OnVisitedHistoryUpdated;
            _logger.Info($"{GetHashCode()} unsubscribed from {nameof(WebViewClient)} {WebViewClient.GetHashCode()}");
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<FundsManagementLiveView, IFundsManagementLiveViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The WebView loads whatever URL FundsManagementUrlViewModel currently holds.
            bindingSet.BindUrl(
                WebView,
                vm => vm.FundsManagementUrlViewModel.Value);
        }
    }
}
