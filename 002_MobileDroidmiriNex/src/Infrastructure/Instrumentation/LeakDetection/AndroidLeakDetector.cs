/*
 * Turns on Android StrictMode VM-policy instance limits for MainActivity and five app view
 * classes. Too many live instances of one of them counts as a leak. Violations are logged and
 * passed to MainActivityLeakDetectedListener through an executor that runs the callback on the
 * reporting thread.
 */
using Android.OS;
using Java.Lang;
using Mobile.Droid.miriNex.Views.Apps.ChatApp;
using Mobile.Droid.miriNex.Views.Apps.CopyApp;
using Mobile.Droid.miriNex.Views.Apps.FundsManagementApp;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.TradeTabs;
using Mobile.Droid.miriNex.Views.Blotter;
using Mobile.Droid.miriNex.Views.Main;

namespace Mobile.Droid.miriNex.Infrastructure.Instrumentation.LeakDetection
{
    public class AndroidLeakDetector
    {
        /// <summary>
        /// More than 4 live MainActivity instances counts as a violation.
        /// </summary>
        private const int InstanceLimitForMainActivity = 4;
        /// <summary>
        /// Limit applied separately to each of the five listed view types.
        /// </summary>
        private const int InstanceLimitForFragments = 20;

        public AndroidLeakDetector()
        {
            var executor = new MainActivityLeakDetectedExecutor();
            var listener = new MainActivityLeakDetectedListener();
            // Replaces the process-wide VM policy with one that has only these limits and
            // penalties.
            StrictMode.SetVmPolicy(new StrictMode.VmPolicy.Builder()
                .SetClassInstanceLimit(Class.FromType(typeof(MainActivity)), InstanceLimitForMainActivity)
                .SetClassInstanceLimit(Class.FromType(typeof(TradeAppView)), InstanceLimitForFragments)
                .SetClassInstanceLimit(Class.FromType(typeof(CopyAppView)), InstanceLimitForFragments)
                .SetClassInstanceLimit(Class.FromType(typeof(BlotterAppView)), InstanceLimitForFragments)
                .SetClassInstanceLimit(Class.FromType(typeof(FundsManagementAppView)), InstanceLimitForFragments)
                .SetClassInstanceLimit(Class.FromType(typeof(ChatAppView)), InstanceLimitForFragments)
                .PenaltyListener(executor, listener)
                .PenaltyLog()
                .Build());
        }
    }
}
