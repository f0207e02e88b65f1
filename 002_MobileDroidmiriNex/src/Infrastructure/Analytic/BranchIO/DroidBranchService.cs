/*
 * Sets up the Branch SDK for an activity when the build's attribution system is Branch: debug mode
 * follows the test-tools flag, the auto instance is created, the key is checked, and Init runs
 * with a session listener before the retry limit is set to 5.
 */
using Android.Content;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.Infrastructure.Branch;
using static System.String;
using BranchAndroid = BranchXamarinSDK.BranchAndroid;
using Object = Java.Lang.Object;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.BranchIO
{
    public static class DroidBranchService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidBranchService));

        public static void InitializeIfNeeded(Android.App.Activity activity)
        {
            if (DroidBuildConfiguration.Instance.AttributionSystem != AttributionSystem.Branch)
            {
                return;
            }

            BranchXamarinSDK.Branch.Debug = DroidBuildConfiguration.Instance.ShowTestTools;
            BranchAndroid.GetAutoInstance(ApplicationContext.Instance);

            var branchApiKey = DroidBuildConfiguration.Instance.BranchApiKey;
            // An empty key, or a test key in a build without test tools, is only logged as an
            // error; initialization still proceeds with that key.
            if (IsNullOrWhiteSpace(branchApiKey))
            {
                _logger.Error("CTXM-9506 Branch key is empty.");
            }

            if (!DroidBuildConfiguration.Instance.ShowTestTools && branchApiKey.StartsWith("key_test_"))
            {
                _logger.Error("CTXM-9506 Branch key is key_test_*, but should be key_live_*.");
            }

            BranchAndroid.Init(activity, branchApiKey,
                new UIThreadBranchSessionListener());
            BranchXamarinSDK.Branch.GetInstance().SetMaxRetries(5);
        }
    }
}
