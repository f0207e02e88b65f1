/*
 * Returns the AppsFlyer device id read through the application context, or null when the build's
 * attribution system is not AppsFlyer.
 */
using Android.App;
using Android.Content;
using Common.Domain.Application.Configuration;
using Com.Appsflyer;
using Mobile.Infrastructure.Analytic.AppsFlyer;

namespace Mobile.Droid.miriNex.Infrastructure.Analytic.AppsFlyer
{
    public class DroidAppsFlyerIdProvider : IAppsFlyerIdProvider
    {
        public string Get()
        {
            if (DroidBuildConfiguration.Instance.AttributionSystem != AttributionSystem.AppsFlyer)
            {
                return null;
            }

            Context context = Application.Context.ApplicationContext;
            return AppsFlyerLib.Instance.GetAppsFlyerUID(context);
        }
    }
}
