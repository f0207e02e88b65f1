/*
 * Starts the one app that all StartTests share and holds the helpers the other parts use. StartApp
 * starts it once, and WaitForScreen polls screen dumps. The tests here check sign-in and sign-up,
 * switching between the bottom apps, the orientation the application reports, and the cleanup
 * event raised when the UI is hidden.
 */
using System;
using System.Diagnostics;
using System.IO;
using Android.App;
using Android.Content;
using Android.Views;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Services.DeviceOrientation;
using TradingServer;
using Xunit;

namespace MobileDroidmiriNex.Tests
{
    /// <summary>
    /// Starts the app once, as examples/Run does: the application's OnCreate, then the launcher activity, with the
    /// server stand-in on a free loopback port.
    /// </summary>
    public partial class StartTests
    {
        private static readonly object _startLock = new object();
        private static StandInServer _server;
        private static readonly StringWriter _log = new StringWriter();

        private static void StartApp()
        {
            // The lock and the Application check let any test call StartApp first. Only the first
            // call starts the server and the app, and later calls return at once.
            lock (_startLock)
            {
                if (Device.Application == null)
                {
                    // The app's log (Android's Log writes to the console) is kept, so a test can read what the app reported.
                    Console.SetOut(TextWriter.Synchronized(_log));
                    // Both environment variables are set before Device.Start, so the app reads
                    // this server's port and a fresh data folder when it starts.
                    _server = new StandInServer(0);
                    _server.Start();
                    Environment.SetEnvironmentVariable("MIRINEX_SERVER_PORT", _server.Port.ToString());
                    // A device of its own, so no user remembered by an earlier run is signed in.
                    Environment.SetEnvironmentVariable("ANDROID_DEVICE_DATA", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
                    Device.Start(typeof(DroidApplication));
                    Device.StartLauncher();
                }
            }
        }

        /// <summary>
        /// Polls the dump every 200 ms for up to 15 seconds. It returns the last dump even when the
        /// text never appeared, so a timeout only fails at the caller's assertion.
        /// </summary>
        private static string WaitForScreen(string text)
        {
            var clock = Stopwatch.StartNew();
            string screen;
            while (!(screen = Device.DumpScreen()).Contains(text) && clock.Elapsed < TimeSpan.FromSeconds(15))
            {
                Device.WaitIdle(200);
            }

            return screen;
        }

        [Fact]
        public void TheAppOpensTheSignInScreenAndASignUpThereOpensTheTradeApp()
        {
            StartApp();
            Device.WaitIdle(10000);

            var screen = Device.DumpScreen();

            Assert.Contains("cIdLoginEmailCtidDecoratedEditText", screen);
            Assert.Contains("cIdLoginPasswordEditText", screen);
            Assert.Contains("cIdLoginLoginButton", screen);

            Assert.True(Device.Tap("cIdLoginCreateANewAccountHyperlink"));
            WaitForScreen("cIdCreateAccountSignUpButton");
            Assert.True(Device.TypeText("cIdCreateAccountEmailCtidDecoratedEditText", "start@example.com"));
            Assert.True(Device.TypeText("cIdCreateAccountPasswordDecoratedEditText", "Secret123!"));
            Assert.True(Device.Tap("cIdCreateAccountSignUpButton"));

            screen = WaitForScreen("\"Positions\"");
            Assert.Contains("\"Watchlist\"", screen);
            Assert.DoesNotContain("cIdCreateAccountSignUpButton", screen);
            // View models are made on the main thread and their collections change on the UI thread.
            Device.WaitIdle(2000);
            // _log is static and never cleared, so a ThreadAssert written during any earlier test
            // also fails this one.
            Assert.DoesNotContain("[ThreadAssert]", _log.ToString());
        }

        [Fact]
        public void AfterASignUpTheBottomNavigationSwitchesBetweenTheApps()
        {
            StartApp();
            Device.WaitIdle(10000);
            // The app is shared, so an earlier test may have left a user signed in. Signing out
            // first lets the sign-up start from the sign-in screen.
            if (!Device.DumpScreen().Contains("cIdLoginLoginButton"))
            {
                Assert.True(Device.Tap("Sign out"));
                WaitForScreen("cIdLoginLoginButton");
            }

            Assert.True(Device.Tap("cIdLoginCreateANewAccountHyperlink"));
            WaitForScreen("cIdCreateAccountSignUpButton");
            Assert.True(Device.TypeText("cIdCreateAccountEmailCtidDecoratedEditText", "apps@example.com"));
            Assert.True(Device.TypeText("cIdCreateAccountPasswordDecoratedEditText", "Secret123!"));
            Assert.True(Device.Tap("cIdCreateAccountSignUpButton"));
            WaitForScreen("\"Positions\"");

            Assert.True(Device.Tap("copyApp"));
            Assert.Contains("strategyProvidersListView", WaitForScreen("strategyProvidersListView"));
            Assert.True(Device.Tap("chatApp"));
            Assert.Contains("chat_app_view_draft_message_edit_text", WaitForScreen("chat_app_view_draft_message_edit_text"));
            Assert.True(Device.Tap("fundsManagementApp"));
            Assert.Contains("depositDemoView", WaitForScreen("depositDemoView"));
            Assert.True(Device.Tap("tradeApp"));
            var screen = WaitForScreen("\"Positions\"");
            // The selected Trade tab and the absence of the funds view confirm the switch back.
            Assert.Contains("#tradeApp \"Trade\" (selected)", screen);
            Assert.DoesNotContain("depositDemoView", screen);

            // Signed out again, as the sign-in test expects to find the app.
            Assert.True(Device.Tap("Sign out"));
            WaitForScreen("cIdLoginLoginButton");
        }

        [Fact]
        public void TurningTheScreenSwitchesBetweenPortraitAndLandscape()
        {
            StartApp();
            var orientation = (IDeviceOrientationProvider)Device.Application;
            Assert.Equal(DeviceOrientation.Portrait, orientation.Orientation);

            // Rotation90 must report Landscape, and Rotation180 must report Portrait again.
            Device.Rotate(SurfaceOrientation.Rotation90);
            Assert.Equal(DeviceOrientation.Landscape, orientation.Orientation);

            Device.Rotate(SurfaceOrientation.Rotation180);
            Assert.Equal(DeviceOrientation.Portrait, orientation.Orientation);
        }

        [Fact]
        public void HidingTheUIAsksForAFullMemoryCleanup()
        {
            StartApp();
            var application = (DroidApplication)Device.Application;
            var raised = false;
            application.FullMemoryCleanupRequired += () => raised = true;

            // The trim call goes through Device.Invoke, and WaitIdle lets it finish before the
            // flag set by the handler is read.
            Device.Invoke(() => application.OnTrimMemory(TrimMemory.UiHidden));
            Device.WaitIdle();

            Assert.True(raised);
        }
    }
}
