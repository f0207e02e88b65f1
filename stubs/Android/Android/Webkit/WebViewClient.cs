// Stand-in for android.webkit.WebViewClient: the callbacks a WebView makes, with the framework's default behaviour.
using System;
using Android.Graphics;
using Android.Net.Http;
using Android.OS;

namespace Android.Webkit
{
    public class WebViewClient : Java.Lang.Object
    {
        [Obsolete("deprecated")]
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;

        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) =>
#pragma warning disable CS0618
            ShouldOverrideUrlLoading(view, request.Url.ToString());
#pragma warning restore CS0618

        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
        }

        public virtual void OnPageFinished(WebView view, string url)
        {
        }

        public virtual void OnPageCommitVisible(WebView view, string url)
        {
        }

        public virtual void OnLoadResource(WebView view, string url)
        {
        }

        public virtual void DoUpdateVisitedHistory(WebView view, string url, bool isReload)
        {
        }

        [Obsolete("deprecated")]
        public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
        {
        }

        public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            if (request.IsForMainFrame)
            {
#pragma warning disable CS0618
                OnReceivedError(view, error.ErrorCode, error.Description, request.Url.ToString());
#pragma warning restore CS0618
            }
        }

        public virtual void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
        }

        public virtual void OnFormResubmission(WebView view, Message dontResend, Message resend) => dontResend?.Target?.SendMessage(dontResend);

        [Obsolete("deprecated")]
        public virtual void OnTooManyRedirects(WebView view, Message cancelMsg, Message continueMsg) => cancelMsg?.Target?.SendMessage(cancelMsg);

        public virtual void OnReceivedClientCertRequest(WebView view, ClientCertRequest request) => request.Cancel();

        public virtual void OnReceivedHttpAuthRequest(WebView view, HttpAuthHandler handler, string host, string realm) => handler.Cancel();

        public virtual void OnReceivedLoginRequest(WebView view, string realm, string account, string args)
        {
        }

        public virtual void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error) => handler.Cancel();

        public virtual bool OnRenderProcessGone(WebView view, RenderProcessGoneDetail detail) => false;

        public virtual void OnSafeBrowsingHit(WebView view, IWebResourceRequest request, SafeBrowsingThreat threatType, SafeBrowsingResponse callback) =>
            callback.ShowInterstitial(true);
    }
}
