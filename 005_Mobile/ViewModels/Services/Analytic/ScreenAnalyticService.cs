/*
 * Forwards each screen event's name and category unchanged to the Google Analytics service, always
 * passing null as the third argument.
 */
using Mobile.Infrastructure.Analytic;

namespace Mobile.ViewModels.Services.Analytic
{
    /// <summary>
    /// Hands screen events to Google Analytics.
    /// </summary>
    public class ScreenAnalyticService : IScreenAnalyticService
    {
        private readonly IGoogleAnalyticService _googleAnalyticService;

        public ScreenAnalyticService(IGoogleAnalyticService googleAnalyticService)
        {
            _googleAnalyticService = googleAnalyticService;
        }

        public void TrackEvent(string eventName, string category)
        {
            _googleAnalyticService.TrackEvent(eventName, category, null);
        }
    }
}
