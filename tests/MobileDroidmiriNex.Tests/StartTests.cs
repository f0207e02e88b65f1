using Android.App;
using Android.Content;
using Android.Views;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.ViewModels.Services.DeviceOrientation;
using Xunit;

namespace MobileDroidmiriNex.Tests
{
    /// <summary>
    /// Starts the app once, as examples/Run does: the application's OnCreate, then the launcher activity.
    /// </summary>
    public class StartTests
    {
        private static readonly object _startLock = new object();

        private static void StartApp()
        {
            lock (_startLock)
            {
                if (Device.Application == null)
                {
                    Device.Start(typeof(DroidApplication));
                    Device.StartLauncher();
                }
            }
        }

        [Fact]
        public void TheAppOpensTheSignInScreenWhenNoAccountIsRemembered()
        {
            StartApp();
            Device.WaitIdle(10000);

            var screen = Device.DumpScreen();

            Assert.Contains("cIdLoginEmailCtidDecoratedEditText", screen);
            Assert.Contains("cIdLoginPasswordEditText", screen);
            Assert.Contains("cIdLoginLoginButton", screen);
        }

        [Fact]
        public void TurningTheScreenSwitchesBetweenPortraitAndLandscape()
        {
            StartApp();
            var orientation = (IDeviceOrientationProvider)Device.Application;
            Assert.Equal(DeviceOrientation.Portrait, orientation.Orientation);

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

            Device.Invoke(() => application.OnTrimMemory(TrimMemory.UiHidden));
            Device.WaitIdle();

            Assert.True(raised);
        }
    }
}
