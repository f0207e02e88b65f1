/*
 * Starts the AppsFlyer SDK with the build's key and registers the conversion listener, doing
 * nothing unless the build's attribution system is AppsFlyer. The gate reads the static
 * DroidBuildConfiguration instance, while the key and the debug flag come from the injected
 * configuration.
 */
using Android.App;
using Android.Content;
using Common.Domain.Application.Configuration;
using Com.Appsflyer;
using Mobile.Infrastructure.Analytic.AppsFlyer;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.AppsFlyer
{
    public class DroidAppsFlyerService : IAppsFlyerService
    {
        private readonly IAppsFlyerConversionListener _appsFlyerConversionListener;
        private readonly IBuildConfiguration _buildConfiguration;

        public DroidAppsFlyerService(
            IBuildConfiguration buildConfiguration,
            IAppsFlyerConversionListener appsFlyerConversionListener)
        {
            _buildConfiguration = buildConfiguration;
            _appsFlyerConversionListener = appsFlyerConversionListener;
        }

        public void InitializeIfNeeded()
        {
            if (DroidBuildConfiguration.Instance.AttributionSystem != AttributionSystem.AppsFlyer)
            {
                return;
            }

            var context = Application.Context.ApplicationContext;
            // Debug logging is switched on before Start so startup itself is logged in test-tool
            // builds.
            EnableTrackerDebugModeIfNeeded();
            AppsFlyerLib.Instance.Start(
                (Application) context,
                _buildConfiguration.AppsFlyerKey);
            AppsFlyerLib.Instance.RegisterConversionListener(context, _appsFlyerConversionListener);
        }

        private void EnableTrackerDebugModeIfNeeded()
        {
            if (_buildConfiguration.ShowTestTools)
            {
                AppsFlyerLib.Instance.SetDebugLog(true);
            }
        }
    }
}
