// Stand-in for android.webkit.WebView: keeps the URL or data it loads and its history, and calls its clients as a page loads.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    public class WebView : ViewGroup
    {
        private readonly List<string> _history = new List<string>();
        private int _index = -1;

        public WebView(Context context) : base(context)
        {
        }

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public WebView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        public WebViewClient WebViewClient { get; private set; } = new WebViewClient();

        public WebChromeClient WebChromeClient { get; private set; }

        public string Url => _index < 0 ? null : _history[_index];

        /// <summary>The HTML or text last given to LoadData.</summary>
        public string Data { get; private set; }

        public void SetWebViewClient(WebViewClient client) => WebViewClient = client ?? new WebViewClient();

        public void SetWebChromeClient(WebChromeClient client) => WebChromeClient = client;

        public void LoadUrl(string url)
        {
            Data = null;
            Load(url, false);
        }

        public void LoadData(string data, string mimeType, string encoding)
        {
            Data = data;
            // Records about:blank as the URL and ignores mimeType and encoding, whereas Android
            // loads the data as a data: URL.
            Load("about:blank", false);
        }

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            Data = data;
            // historyUrl is ignored; Android uses it as the history entry.
            Load(baseUrl ?? "about:blank", false);
        }

        public void Reload()
        {
            if (Url != null)
            {
                Finish(Url, true);
            }
        }

        /// <summary>A navigation the page itself starts (a tapped link, a redirect): the client may take it over.</summary>
        internal void Navigate(string url)
        {
            if (!WebViewClient.ShouldOverrideUrlLoading(this, new WebResourceRequest(url, true)))
            {
                Load(url, false);
            }
        }

        public bool CanGoBack() => _index > 0;

        /// <summary>The text of the HTML it was given, else its URL.</summary>
        internal override string DumpText => Data != null ? System.Text.RegularExpressions.Regex.Replace(Data, "<[^>]*>", string.Empty) : Url;

        public void GoBack()
        {
            if (CanGoBack())
            {
                _index--;
                Finish(_history[_index], false);
            }
        }

        public void ClearHistory()
        {
            if (_index >= 0)
            {
                var current = _history[_index];
                _history.Clear();
                _history.Add(current);
                _index = 0;
            }
        }

        private void Load(string url, bool isReload)
        {
            _history.RemoveRange(_index + 1, _history.Count - _index - 1);
            _history.Add(url);
            _index = _history.Count - 1;
            Finish(url, isReload);
        }

        private void Finish(string url, bool isReload)
        {
            void Run()
            {
                var client = WebViewClient;
                client.OnPageStarted(this, url, null);
                client.DoUpdateVisitedHistory(this, url, isReload);
                client.OnPageCommitVisible(this, url);
                client.OnPageFinished(this, url);
            }

            // With no main handler, the callbacks run at once inside the load call, while Android
            // always delivers them later.
            if (Device.MainHandler == null)
            {
                Run();
            }
            else
            {
                Device.MainHandler.Post(Run);
            }
        }
    }
}
