/*
 * Opens URLs on Android through Xamarin.Essentials Browser, either in an external app or in the
 * system-preferred browser, and logs each attempt. A FeatureNotSupportedException is logged and
 * swallowed. When opening in the system-preferred browser throws ActivityNotFoundException, the
 * same URL is retried in external mode.
 */
using Xamarin.Essentials;

using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.ViewModels.Services.Browser;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.Droid.miriNex.Services.Browser
{
    public class DroidBrowserService : BrowserServiceBase
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidBrowserService));

        public DroidBrowserService(INavigationService navigationService, IBrowserViewModelFactory browserViewModelFactory)
            : base(navigationService, browserViewModelFactory)
        {
        }

        public override void OpenExternalBrowser(string url)
        {
            _logger.Info("Start open url in external browser: " + url);

            try
            {
                // OpenAsync is started without awaiting it, so only exceptions thrown before it
                // returns its task reach the catch below.
                Xamarin.Essentials.Browser.OpenAsync(url, BrowserLaunchMode.External);
            }
            catch (FeatureNotSupportedException e)
            {
                _logger.Warn(e, "Failed to open external browser");
            }
        }

        public override void OpenSystemPreferredBrowser(string url)
        {
            _logger.Info("Start open url in system preferred browser: " + url);

            try
            {
                Xamarin.Essentials.Browser.OpenAsync(url, BrowserLaunchMode.SystemPreferred);
            }
            catch (FeatureNotSupportedException e)
            {
                _logger.Warn(e, "Failed to open system preferred browser");
            }
            catch (Android.Content.ActivityNotFoundException e)
            {
                _logger.Warn(e,
                    "Possibly Chrome browser is not installed or disabled on device. Trying to open in external browser.");

                // The retry goes through OpenExternalBrowser, which logs its own attempt and
                // catches its own FeatureNotSupportedException. An ActivityNotFoundException
                // raised during the retry is not caught there.
                OpenExternalBrowser(url);
            }
        }
    }
}
