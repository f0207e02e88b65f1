using Mobile.Infrastructure.Application;

namespace Mobile.Droid.Infrastructure.ActivityLifecycle
{
    /// <summary>
    /// Active while the main activity is started (UI thread).
    /// </summary>
    public interface IMainActivityUIThreadApplicationState : IApplicationState
    {
    }
}
