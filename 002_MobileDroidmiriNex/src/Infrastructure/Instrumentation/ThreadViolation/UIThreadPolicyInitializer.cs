/*
 * Keeps the UI thread's Android StrictMode thread policy in step with the violation settings
 * service. Each settings change is run on the UI thread, which calls Enable or Disable according
 * to IsEnabled. Enable detects all violations except disk reads and logs them. On API levels above
 * Android P it reports them to UIThreadPolicyViolationListener; on older ones it flashes the
 * screen. The subscription made in the constructor is removed on Dispose.
 */
using System;
using Android.OS;
using Core.Framework.Extension.Threading.Asserts;
using Java.Util.Concurrent;
using Mobile.Infrastructure.Threading;
using Mobile.ViewModels.TestTools.UIThreadPolicyViolation;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation.ThreadViolation
{
    // ReSharper disable once ClassNeverInstantiated.Global
    public class UIThreadPolicyInitializer : IDisposable
    {
        private readonly IUIThreadPolicyViolationSettingsService _settingsService;
        private readonly IUIThreadExecutor _uiThreadExecutor;

        public UIThreadPolicyInitializer(IUIThreadExecutor uiThreadExecutor, IUIThreadPolicyViolationSettingsService settingsService)
        {
            _settingsService = settingsService;
            _uiThreadExecutor = uiThreadExecutor;
            // Only later changes are acted on; the current setting is not applied at construction.
            _settingsService.Changed += OnSettingsChanged;
        }

        private void OnSettingsChanged()
        {
            // A StrictMode thread policy applies to the thread that sets it, so the switch must
            // run on the UI thread; Enable and Disable both assert this.
            _uiThreadExecutor.Execute(() =>
            {
                if (_settingsService.IsEnabled)
                    Enable();
                else
                    Disable();
            });
        }

        public void Enable()
        {
            ThreadAssert.IsUI();
            // Disk reads are permitted, so only the other detected operations trigger penalties.
            var builder = new StrictMode.ThreadPolicy.Builder()
                .DetectAll()
                .PermitDiskReads()
                .PenaltyLog();

            // https://developer.android.com/reference/android/os/StrictMode.ThreadPolicy.Builder#penaltyListener(java.util.concurrent.Executor,android.os.StrictMode.OnThreadViolationListener)
            if ((int)Build.VERSION.SdkInt > (int) BuildVersionCodes.P)
                builder.PenaltyListener((IExecutor)_uiThreadExecutor, new UIThreadPolicyViolationListener());
            else
                builder.PenaltyFlashScreen();
            // The built policy replaces whatever thread policy the UI thread had before.
            StrictMode.SetThreadPolicy(builder.Build());
        }

        public void Disable()
        {
            ThreadAssert.IsUI();
            // PermitAll turns off all detection for the UI thread.
            StrictMode.SetThreadPolicy(new StrictMode.ThreadPolicy.Builder().PermitAll().Build());
        }

        public void Dispose()
        {
            _settingsService.Changed -= OnSettingsChanged;
        }
    }
}
