using Core.Framework.Extension.Application;
using Mobile.Infrastructure.Analytic;

namespace Mobile.ViewModels.Services.Analytic
{
    /// <summary>
    /// Screen tracking for views, which are not created by the container.
    /// </summary>
    public static class ScreenAnalyticStaticService
    {
        public static void TrackScreen(string screenName)
        {
            Resolver.Instance.Resolve<IGoogleAnalyticService>().TrackScreen(screenName);
        }
    }
}
