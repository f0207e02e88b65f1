/*
 * Contract for reporting screen views and events with an action, a category and a label.
 */
namespace Mobile.Infrastructure.Analytic
{
    public interface IGoogleAnalyticService
    {
        void TrackScreen(string screenName);

        void TrackEvent(string eventAction, string eventCategory, string eventLabel);
    }
}
