using Common.Domain.Application;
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
            RootResolver.Instance.Resolve<IGoogleAnalyticService>().TrackScreen(screenName);
        }
    }
}
