// Stand-in for Xamarin.Essentials' Browser: there is no browser here, so the open is written to the log.
using System.Threading.Tasks;
using Sdks;

namespace Xamarin.Essentials
{
    public static class Browser
    {
        public static Task<bool> OpenAsync(string uri, BrowserLaunchMode launchMode)
        {
            SdkLog.Write("Browser", $"open {uri} ({launchMode})");
            return Task.FromResult(true);
        }
    }
}
