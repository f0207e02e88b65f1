/*
 * Holds a settable drawing flag that stays false until some caller sets it.
 */
namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Main
{
    public class MainActivityDrawingStateService : IMainActivityDrawingStateService
    {
        public bool IsDrawEnabled { get; set; }
    }
}
