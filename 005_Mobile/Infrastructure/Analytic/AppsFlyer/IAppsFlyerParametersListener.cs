using System.Collections.Generic;

namespace Mobile.Infrastructure.Analytic.AppsFlyer
{
    /// <summary>
    /// Receives the install attribution parameters (campaign, media source …) once the SDK has them.
    /// </summary>
    public interface IAppsFlyerParametersListener
    {
        void OnAppsFlyerParametersReceived(Dictionary<string, string> parameters);
    }
}
