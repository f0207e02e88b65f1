/*
 * Checks push notifications, the Report a problem page and the network marker in the shared
 * started app. A message is delivered straight to the app's service, Report a problem must open an
 * in-app web view, and the menu's connecting marker must follow the device's network state.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Xunit;

namespace MobileDroidmiriNex.Tests
{
    /// <summary>
    /// Notifications, service screens and background work, in the app started as examples/Run starts it.
    /// </summary>
    public partial class StartTests
    {
        [Fact]
        public void APushWithoutALinkIsShownAndOpeningItBringsTheAppItsOwnLink()
        {
            StartApp();

            // The message has only a title and a body, no link, so opening notification 1 must
            // hand the activity the app's own link as its data.
            Assert.True(Device.DeliverToService(new Intent("com.google.firebase.MESSAGING_EVENT").PutExtra("title", "Markets").PutExtra("body", "Open now")));
            Device.WaitIdle();

            Assert.True(Device.OpenNotification(1));
            Assert.Equal("welrivik://", Device.CurrentActivity.Intent.DataString);
        }

        [Fact]
        public void ReportAProblemOpensTheTroubleshootingPageInTheInnerBrowser()
        {
            StartApp();

            Assert.True(Device.Tap("Report a problem"));
            var screen = WaitForScreen("FragmentBrowserWebView");
            Device.Back();

            // The dump was taken before Back, so this checks the page that was open.
            Assert.Contains("WebView #FragmentBrowserWebView \"https://cbraltar3.ctrader.example/troubleshooting/\"", screen);
        }

        [Fact]
        public void TheMenuMarksReportAProblemWhileTheDeviceHasNoNetwork()
        {
            StartApp();
            try
            {
                Device.SetNetworkConnected(false);
                Assert.DoesNotContain("(gone)", ConnectingAreaOfReportAProblem());

                Device.SetNetworkConnected(true);
                Assert.Contains("(gone)", ConnectingAreaOfReportAProblem());
            }
            finally
            {
                // The network is restored even when an assertion fails, because later tests run in
                // the same app.
                Device.SetNetworkConnected(true);
            }
        }

        private static string ConnectingAreaOfReportAProblem()
        {
            Device.WaitIdle();
            // Takes the first #connectingArea line at or after the Report a problem line. First
            // throws if there is none.
            return Device.DumpScreen().Split('\n').SkipWhile(line => !line.Contains("\"Report a problem\"")).First(line => line.Contains("#connectingArea"));
        }
    }
}
