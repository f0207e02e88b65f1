// Stand-in for AppsFlyer's conversion listener.
using System.Collections.Generic;

namespace Com.Appsflyer
{
    public interface IAppsFlyerConversionListener
    {
        void OnAppOpenAttribution(IDictionary<string, string> p0);

        void OnAttributionFailure(string p0);

        void OnConversionDataSuccess(IDictionary<string, Java.Lang.Object> data);

        void OnConversionDataFail(string p0);
    }
}
