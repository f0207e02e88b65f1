/*
 * Loads each bound URL into a web view after logging it; a null URL is skipped, so the current
 * page stays loaded.
 */
using Android.Graphics;
using Android.Webkit;
using Core.Framework.Extension.Application.Instrumentation.Log;
using MvvmCross.Binding.Droid.Target;

// ReSharper disable CheckNamespace
namespace Mobile.Droid.miriNex.Bindings
// ReSharper restore CheckNamespace
{
    public class UrlBinding : MvxAndroidTargetBinding<WebView, string>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(UrlBinding));

        public UrlBinding(WebView view) : base(view)
        {
        }

        protected override void SetValueImpl(WebView target, string url)
        {
            if (url == null)
            {
                return;
            }

            _logger.Info("Url: " + url);
            target.LoadUrl(url);
        }
    }
}
