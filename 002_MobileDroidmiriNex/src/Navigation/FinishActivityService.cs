/*
 * Closes the main activity, which it gets from the UI-thread provider. If no activity is
 * available, it logs a warning and returns without doing anything.
 */
using Android.OS;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Droid.ViewModels.Navigation;
using Mobile.Droid.miriNex.Services.MainActivity;
using Mobile.Droid.miriNex.Views.Main;

namespace Mobile.Droid.miriNex.Navigation
{
    public class FinishActivityService : IFinishActivityService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FinishActivityService));

        private readonly IUIThreadMainActivityProvider _mainActivityProvider;

        public FinishActivityService(IUIThreadMainActivityProvider mainActivityProvider)
        {
            _mainActivityProvider = mainActivityProvider;
        }

        public void FinishLastActivity()
        {
            // The activity comes from a UI-thread provider, and Finish must run on the UI thread,
            // so callers on other threads fail this assert.
            ThreadAssert.IsUI();

            var mainActivity = _mainActivityProvider.MainActivity;
            if (mainActivity == null)
            {
                _logger.Warn("Cannot finish MainActivity because it is null");
                return;
            }

            _logger.Info("Finishing MainActivity");

            // FinishAndRemoveTask exists only from API level 21 (Lollipop) and also removes the
            // task from recents. Older versions fall back to a plain Finish.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                mainActivity.FinishAndRemoveTask();
            }
            else
            {
                mainActivity.Finish();
            }
        }
    }
}
