/*
 * Shows a full-screen web sign-in page in an Android WebView and passes each visited URL to
 * WebViewSignInViewModel. The WebView starts at the view model's InitialUrl and runs with
 * JavaScript and DOM storage on and the app cache off. Page changes reported by
 * CommonWebViewClient set CurrentWebViewUrl, and its change event drives a one-way-to-source
 * binding to CurrentUrl. HTTP errors get no handler here.
 */
using Android.Webkit;
using Google.Android.Material.TextField;
using JetBrains.Annotations;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.CId.WebView;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using System;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.CId.WebViewLogin
{
    public class WebViewSignInView : BaseFullScreenFragment<WebViewSignInViewModel>
    {
        #region variables
        private CommonWebViewClient _commonWebViewClient;
        private CommonWebViewClient _webViewClient;
        private string _currentWebViewUrl;
        #endregion

        #region properties

        /// <summary>
        /// Reuses the OAuth sign-in layout, which must contain a WebView with the id webView.
        /// </summary>
        protected override int LayoutId => Resource.Layout.OAuthWebViewSignIn;
        public override InflatePriority InflatePriority => InflatePriority.Medium;
        private global::Android.Webkit.WebView WebView => FindViewById<global::Android.Webkit.WebView>(Resource.Id.webView);

        [UsedImplicitly]
        public string CurrentWebViewUrl
        {
            get => _currentWebViewUrl;
            set
            {
                // The raised event is how the one-way-to-source binding learns of the new URL.
                _currentWebViewUrl = value;
                CurrentWebViewUrlChanged.Raise(null);
            }
        }
        #endregion
        
        #region events

        [UsedImplicitly]
        public event EventHandler CurrentWebViewUrlChanged;

        #endregion

        #region methods

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            // The ??= keeps each client across layout recreation, so OnLayoutDestroy unsubscribes
            // the same instances that were subscribed here.
            _commonWebViewClient ??= new CommonWebViewClient();
            WebView.SetWebViewClient(_commonWebViewClient);
            WebView.Settings.JavaScriptEnabled = true;
            WebView.Settings.DomStorageEnabled = true;
            WebView.Settings.SetAppCacheEnabled(false);

            _webViewClient ??= new CommonWebViewClient();
            WebView.SetWebViewClient(_webViewClient);

            // Both clients share the handler, so URLs arrive from whichever client the WebView is
            // using.
            _commonWebViewClient.VisitedHistoryUpdated += OnPageChanged;
            _webViewClient.VisitedHistoryUpdated += OnPageChanged;
        }

        protected override void OnLayoutResume()
        {
            base.OnLayoutResume();
            // The window resizes for the soft keyboard while this page is shown; OnPause restores
            // AdjustPan.
            Activity?.Window?.SetSoftInputMode(SoftInput.AdjustResize);
        }

        public override void OnPause()
        {
            Activity?.Window?.SetSoftInputMode(SoftInput.AdjustPan);
            base.OnPause();
        }

        private void OnPageChanged(string url)
        {
            CurrentWebViewUrl = url;
        }

        protected override void OnLayoutDestroy()
        {
            // The null checks allow a destroy that comes without a prior OnLayoutCreated.
            if (_commonWebViewClient is not null)
            {
                _commonWebViewClient.VisitedHistoryUpdated -= OnPageChanged;
            }

            if (_webViewClient is not null)
            {
                _webViewClient.VisitedHistoryUpdated -= OnPageChanged;
            }

            base.OnLayoutDestroy();
        }

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseFragment<WebViewSignInViewModel>, WebViewSignInViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // InitialUrl only sets where the WebView starts, and navigation results flow the other
            // way into CurrentUrl, so the two view-model properties never feed each other.
            bindingSet.BindUrl(WebView, vm => vm.InitialUrl)
                      .BindProperty(this, v => v.CurrentWebViewUrl, vm => vm.CurrentUrl, MvxBindingMode.OneWayToSource);
        }
        #endregion
    }
}
