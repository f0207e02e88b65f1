/*
 * A WebViewClient that tracks whether the view is on the first page it loaded and routes some
 * links away from the web view. Deep links open an activity and reload the root page, and links
 * can be sent to an external browser or turned into an email. Every page and URL change updates
 * IsOnRootPage and may clear history. Many callbacks only log before delegating to the base class.
 * Listeners can subscribe to history updates, page finish and HTTP errors.
 */
using System;
using System.Net;
using Android.Content;
using Android.Graphics;
using Android.Net.Http;
using Android.OS;
using Android.Webkit;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Services.Browser;
using Mobile.LocalizedStrings;
using Application = Android.App.Application;
using Common.Domain.Application.Configuration;
using Common.Domain.Services.Email;

namespace Mobile.Droid.miriNex.Views.WebView
{
    using WebView = Android.Webkit.WebView;

    public class CommonWebViewClient : NavigatableWebViewClient
    {
        private const string PlainTextMediaType = "text/plain";
        private const string Utf8Encoding = "utf8";

        /// <summary>
        /// Both services are resolved on first use rather than in the constructor.
        /// </summary>
        private readonly Lazy<IBrowserService> _browserServiceLazy;
        /// <summary>
        /// When true, every link that is not a deep link is handed to the external browser, so the
        /// mailto branch is never reached.
        /// </summary>
        private readonly bool _isOpenUrlInExternalBrowser;
        private readonly Lazy<ISendEmailService> _sendEmailServiceLazy;

        /// <summary>
        /// Holds the decoded URL of the first page seen. It is set once and is also where deep-link
        /// handling navigates back to.
        /// </summary>
        private string _rootUrl;

        public CommonWebViewClient()
            : this(false)
        {
        }

        public CommonWebViewClient(bool isOpenUrlInExternalBrowser)
        {
            _isOpenUrlInExternalBrowser = isOpenUrlInExternalBrowser;

            _browserServiceLazy = new Lazy<IBrowserService>(() => Resolver.Instance.Resolve<IBrowserService>());
            _sendEmailServiceLazy = new Lazy<ISendEmailService>(() => Resolver.Instance.Resolve<ISendEmailService>());
        }

        public bool IsOnRootPage { get; private set; }

        public event Action<string> VisitedHistoryUpdated;
        public event Action PageFinished;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CommonWebViewClient));

        /// <summary>
        /// The URL change is handled before the base call, so IsOnRootPage is already updated when
        /// the load begins.
        /// </summary>
        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            HandleUrlChange(view, url);
            base.OnPageStarted(view, url, favicon);
        }

        public override void DoUpdateVisitedHistory(WebView view, string url, bool isReload)
        {
            base.DoUpdateVisitedHistory(view, url, isReload);
            HandleUrlChange(view, url);
            // Listeners receive the raw URL, not the decoded one used for comparison, after
            // IsOnRootPage has been updated.
            VisitedHistoryUpdated.Raise(url);
        }

        public override void OnLoadResource(WebView view, string url)
        {
            base.OnLoadResource(view, url);
            _logger.Info("GET: {0}", url);
        }

        [Obsolete("deprecated")]
        public override void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
        {
            // Only a failed host lookup is handled. The history is cleared and the localized
            // no-connection message is shown as UTF-8 plain text, so Back does not return to the
            // failed page. The base handler is not called here.
            if (errorCode == ClientError.HostLookup)
            {
                view.ClearHistory();
                view.LoadData(MobileStrings.NoInternetConnection, PlainTextMediaType, Utf8Encoding);
            }
        }

        [Obsolete("deprecated")]
        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            // The deprecated string overload and the request overload both funnel into one private
            // check.
            return ShouldOverrideUrlLoading(url, view);
        }

        public override bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request)
        {
            return ShouldOverrideUrlLoading(request?.Url?.ToString(), view);
        }

        /// <summary>
        /// The checks run in priority order: deep link, then external browser, then mailto. A true
        /// result tells the WebView not to load the URL itself, and false lets it navigate
        /// normally.
        /// </summary>
        private bool ShouldOverrideUrlLoading(string url, WebView view)
        {
            if (TryHandleAsDeepLink(url, view))
            {
                return true;
            }

            if (TryHandleByExternalBrowser(url))
            {
                return true;
            }

            if (TryHandleAsEmailLink(url))
            {
                return true;
            }

            return false;
        }

        private bool TryHandleAsEmailLink(string url)
        {
            const string mailtoSchema = "mailto:";
            if (!url.StartsWith(mailtoSchema))
            {
                return false;
            }

            // Everything after the 7-character "mailto:" prefix, including any query part, becomes
            // the recipient argument. Subject and body are empty.
            var urlWithoutSchema = url[mailtoSchema.Length..];

            // The send task is discarded and not awaited, so the method returns true at once.
            _ = _sendEmailServiceLazy.Value.SendEmailAsync(urlWithoutSchema, string.Empty, string.Empty, PublicCancellationToken.None);

            return true;
        }

        private bool TryHandleAsDeepLink(string url, WebView view)
        {
            if (!IsDeepLink(url))
            {
                return false;
            }

            StartActivity(url);
            // After the deep link is launched, the view reloads the stored root URL, which is the
            // decoded first URL.
            view.LoadUrl(_rootUrl);
            return true;
        }

        private static void StartActivity(string url)
        {
            _logger.Info($"Start with deeplink: {url}");

            // NewTask is needed because the intent is started from the Application context rather
            // than from an Activity.
            var intent = new Intent(Intent.ActionView)
                                .AddFlags(ActivityFlags.NewTask)
                                .SetData(Android.Net.Uri.Parse(url));
            Application.Context.StartActivity(intent);
        }

        private static bool IsDeepLink(string url)
        {
            return url.StartsWith($"https://{DroidBuildConfiguration.Instance.DeeplinkHost}")
                   || url.StartsWith(DroidBuildConfiguration.Instance.CustomLinkScheme);
        }

        private bool TryHandleByExternalBrowser(string url)
        {
            if (!_isOpenUrlInExternalBrowser)
            {
                return false;
            }

            _browserServiceLazy.Value.OpenExternalBrowser(url);
            return true;
        }

        /// <summary>
        /// The first URL handled becomes the root. Later URLs are compared with it after decoding,
        /// so percent-encoded and plain forms of the same address match.
        /// </summary>
        private void HandleUrlChange(WebView view, string url)
        {
            var decodedUrl = WebUtility.UrlDecode(url);
            _rootUrl ??= decodedUrl;
            IsOnRootPage = IsEqualUrls(_rootUrl, decodedUrl);
            // History is cleared only when the view is on the root page and already reports that
            // it cannot go back.
            if (IsOnRootPage && !view.CanGoBack())
            {
                view.ClearHistory();
            }
        }

        private static bool IsEqualUrls(string url1, string url2)
        {
            var url11 = new Uri(url1);
            var url22 = new Uri(url2);
            return Uri.Compare(url11, url22, UriComponents.Host | UriComponents.Path | UriComponents.Query, UriFormat.SafeUnescaped, StringComparison.OrdinalIgnoreCase) == 0;
        }

        public override void OnFormResubmission(WebView view, Message dontResend, Message resend)
        {
            _logger.Info("OnFormResubmission");
            base.OnFormResubmission(view, dontResend, resend);
        }

        public override void OnPageCommitVisible(WebView view, string url)
        {
            _logger.Info($"OnPageCommitVisible {url}");
            base.OnPageCommitVisible(view, url);
        }

        public override void OnPageFinished(WebView view, string url)
        {
            _logger.Info($"OnPageFinished {url}");
            base.OnPageFinished(view, url);
            PageFinished.Raise();
        }

        public override void OnReceivedClientCertRequest(WebView view, ClientCertRequest request)
        {
            _logger.Info($"OnReceivedClientCertRequest {request?.Host.ToStringOrNullValue("<NULL>")}:{request?.Port.ToStringOrNullValue("<NULL>")}");
            base.OnReceivedClientCertRequest(view, request);
        }

        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            _logger.Warn($"OnReceivedError. request: [{request.FormatForLog()}], error: [{error.FormatForLog()}]");
            base.OnReceivedError(view, request, error);
        }

        public override void OnReceivedHttpAuthRequest(WebView view, HttpAuthHandler handler, string host, string realm)
        {
            _logger.Info($"OnReceivedHttpAuthRequest host: {host}, realm: {realm}");
            base.OnReceivedHttpAuthRequest(view, handler, host, realm);
        }

        public override void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
            _logger.Warn($"OnReceivedHttpError request: {request.FormatForLog()}, response: {errorResponse.FormatForLog()}");
            base.OnReceivedHttpError(view, request, errorResponse);
            // After logging, subscribers receive the request URL string and the HTTP status code
            // of the error response.
            ReceivedHttpError?.Raise(request.Url?.ToString(), errorResponse.StatusCode);
        }

        public override void OnReceivedLoginRequest(WebView view, string realm, string account, string args)
        {
            _logger.Info($"OnReceivedLoginRequest realm: {realm}, account: {account}, args: {args}");
            base.OnReceivedLoginRequest(view, realm, account, args);
        }

        public override void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error)
        {
            _logger.Warn($"OnReceivedSslError: {error.PrimaryError}. URL: {error.Url}");
            base.OnReceivedSslError(view, handler, error);
        }

        public override bool OnRenderProcessGone(WebView view, RenderProcessGoneDetail detail)
        {
            _logger.Info($"OnRenderProcessGone");
            return base.OnRenderProcessGone(view, detail);
        }

        public override void OnSafeBrowsingHit(WebView view, IWebResourceRequest request, SafeBrowsingThreat threatType, SafeBrowsingResponse callback)
        {
            _logger.Info($"OnSafeBrowsingHit request: {request.FormatForLog()}, {threatType}");
            base.OnSafeBrowsingHit(view, request, threatType, callback);
        }

        [Obsolete("deprecated")]
        public override void OnTooManyRedirects(WebView view, Message cancelMsg, Message continueMsg)
        {
            _logger.Info($"OnTooManyRedirects");
            base.OnTooManyRedirects(view, cancelMsg, continueMsg);
        }

        public event Action<string, int> ReceivedHttpError;
    }
}
