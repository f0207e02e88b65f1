/*
 * Records one named screen event under a category.
 */
namespace Mobile.ViewModels.Services.Analytic
{
    public interface IScreenAnalyticService
    {
        void TrackEvent(string eventName, string category);
    }
}
