/*
 * Hosts a full-screen OAuth sign-in page in an Android WebView and reports each visited URL back
 * to its view model. OnLayoutCreated turns on JavaScript and DOM storage, turns off the app cache
 * and attaches page-change and HTTP-error handlers to CommonWebViewClient instances, and
 * OnLayoutDestroy detaches them. Each navigation sets CurrentWebViewUrl, whose change event feeds
 * a one-way-to-source binding into the view model's CurrentUrl; the same property also drives the
 * WebView's address. An HTTP error on the current page opens a Retry/Close dialog on the main
 * thread: Retry reloads the page on the UI thread, and any other answer kills the application.
 */
using Android.Views;
using Android.Webkit;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.CId.WebView;
using Mobile.ViewModels.Services.Dialogs;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using System;
using Common.Domain.Application;
using Common.Domain.Extensions;
using Core.Framework.Extension.Extensions;
using Mobile.Droid.miriNex.Views.WebView;
using static Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.CId.WebViewLogin
{
    public class OAuthWebViewSignInView : BaseFullScreenFragment<OAuthWebViewSignInViewModel>
    {
        #region variables
        private readonly IDialogService _dialogService;
        private readonly IKillApplicationService _killApplicationService;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IUIThreadDispatcher _uiThreadDispatcher;
        /// <summary>
        /// Its PublicToken goes to the error dialog and to both dispatches, and its IsCanceled flag
        /// is checked after the dialog returns.
        /// </summary>
        private readonly PrivateCancellationToken _cancellationToken;

        private CommonWebViewClient _commonWebViewClient;
        private CommonWebViewClient _webViewClient;
        /// <summary>
        /// Backing field for CurrentWebViewUrl; OnReceivedHttpError compares against it to decide
        /// whether an error concerns the page being shown.
        /// </summary>
        private string _currentWebViewUrl;
        #endregion

        #region ctor

        /// <summary>
        /// Services come from the global Resolver, so each fragment instance resolves them once at
        /// construction.
        /// </summary>
        public OAuthWebViewSignInView()
        {
            _dialogService = Resolver.Instance.Resolve<IDialogService>();
            _killApplicationService = Resolver.Instance.Resolve<IKillApplicationService>();
            _mainThreadDispatcher = Resolver.Instance.Resolve<IMainThreadDispatcher>();
            _uiThreadDispatcher = Resolver.Instance.Resolve<IUIThreadDispatcher>();
            _cancellationToken = new PrivateCancellationToken();
        }
        #endregion

        #region properties

        protected override int LayoutId => Resource.Layout.OAuthWebViewSignIn;
        public override InflatePriority InflatePriority => InflatePriority.Medium;
        private global::Android.Webkit.WebView WebView => FindViewById<global::Android.Webkit.WebView>(Resource.Id.webView);
        [UsedImplicitly]
        public string CurrentWebViewUrl
        {
            get => _currentWebViewUrl;
            // Raising CurrentWebViewUrlChanged is what lets MvvmCross read the new value for the
            // one-way-to-source binding set up in CreateBindings.
            set
            {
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

            // The ??= keeps the same client across repeated layout creation, so OnLayoutDestroy
            // unsubscribes the same instance that was subscribed here.
            _commonWebViewClient ??= new CommonWebViewClient();
            WebView.SetWebViewClient(_commonWebViewClient);
            WebView.Settings.JavaScriptEnabled = true;
            WebView.Settings.DomStorageEnabled = true;
            WebView.Settings.SetAppCacheEnabled(false);

            // Both clients get the same handlers below, so events reach this view from whichever
            // client the WebView is using.
            _webViewClient ??= new CommonWebViewClient();
            WebView.SetWebViewClient(_webViewClient);

            _commonWebViewClient.VisitedHistoryUpdated += OnPageChanged;
            _commonWebViewClient.ReceivedHttpError += OnReceivedHttpError;

            _webViewClient.VisitedHistoryUpdated += OnPageChanged;
            _webViewClient.ReceivedHttpError += OnReceivedHttpError;
        }

        protected override void OnLayoutResume()
        {
            base.OnLayoutResume();
            // AdjustResize makes the window shrink when the soft keyboard opens, so page content
            // stays above it.
            Activity?.Window?.SetSoftInputMode(SoftInput.AdjustResize);
        }

        public override void OnPause()
        {
            // OnPause sets AdjustPan back before the base pause runs, so other screens do not
            // inherit the resize mode.
            Activity?.Window?.SetSoftInputMode(SoftInput.AdjustPan);
            base.OnPause();
        }

        private void OnPageChanged(string url)
        {
            CurrentWebViewUrl = url;
        }

        /// <summary>
        /// Errors for any URL other than the current page are ignored, as is status 200. For
        /// example, a 404 for the current page's URL opens the dialog, but a 500 for an image on
        /// that page does not.
        /// </summary>
        private void OnReceivedHttpError(string url, int statusCode)
        {
            if (url != CurrentWebViewUrl || statusCode == 200)
            {
                return;
            }

            _mainThreadDispatcher.ExecuteAsync(async () =>
            {
                // The dialog has no title and offers Retry and Close; HandleCancellation wraps the
                // await.
                var dialogResult = await _dialogService.ShowConfirmationAsync(string.Empty,
                    SomethingWentWrongPleaseTryAgainIfProblemStillPersistContactYourBroker,
                    Retry, Close, _cancellationToken.PublicToken).HandleCancellation();

                // A cancelled token or a null result ends the flow without reloading or closing.
                if (_cancellationToken.IsCanceled || dialogResult == null)
                {
                    return;
                }

                // SucceededWith(true) is treated as Retry; any other result falls through to
                // killing the app.
                if (dialogResult.SucceededWith(true))
                {
                    // The reload runs through the UI-thread dispatcher, and WebView is
                    // null-conditional in case the view is gone.
                    await _uiThreadDispatcher.ExecuteAsync(() =>
                    {
                        WebView?.Reload();
                    }, cancellationToken: _cancellationToken.PublicToken);
                }
                else
                {
                    // This ends the whole application, not only this screen.
                    _killApplicationService.KillApplication();
                }
            }, cancellationToken: _cancellationToken.PublicToken);
        }

        protected override void OnLayoutDestroy()
        {
            // The null checks cover a destroy that arrives without a prior OnLayoutCreated.
            if (_commonWebViewClient is not null)
            {
                _commonWebViewClient.VisitedHistoryUpdated -= OnPageChanged;
                _commonWebViewClient.ReceivedHttpError -= OnReceivedHttpError;
            }

            if (_webViewClient is not null)
            {
                _webViewClient.VisitedHistoryUpdated -= OnPageChanged;
                _webViewClient.ReceivedHttpError -= OnReceivedHttpError;
            }

            base.OnLayoutDestroy();
        }

        protected override void CreateBindings(View view,
            MvxFluentBindingDescriptionSet<BaseFragment<OAuthWebViewSignInViewModel>, OAuthWebViewSignInViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The view model's CurrentUrl both sets the WebView's address and receives the URLs
            // reported through CurrentWebViewUrl.
            bindingSet.BindUrl(WebView, vm => vm.CurrentUrl)
                      .BindProperty(this, v => v.CurrentWebViewUrl, vm => vm.CurrentUrl, MvxBindingMode.OneWayToSource);
        }
        #endregion
    }
}
