/*
 * Exposes a single read-write flag, IsDrawEnabled.
 */
namespace Mobile.Droid.miriNex.Infrastructure.App.Startup.Main
{
    public interface IMainActivityDrawingStateService
    {
        bool IsDrawEnabled { get; set; }
    }
}
